/*
 * RPC names and fixed argument values used when reading and writing parameters.
 */
namespace EvneZo.Parameters.VC
{
	internal static class Constants
	{
		public const string		SET_XPAR_RPC	= "CIAVMRPC SETPAR";
		public const string		GET_XPAR_RPC	= "CIAVMRPC GETPAR";
		public const string		BOTH_XPAR_FMT	= "B";
		public const string		CLEAR_PARAMETER_VAL = "@";
	}
}
