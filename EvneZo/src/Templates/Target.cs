/*
 * Form kinds: prescription, order for signature and receipt, each in Nrm, Cii and C35 variants,
 * except that receipt has no C35.
 */
namespace EvneZo.Templates
{
	public enum Target
	{
		NrmPrescription,
		CiiPrescription,
		C35Prescription,
		NrmOrderForSignature,
		CiiOrderForSignature,
		C35OrderForSignature,
		NrmReceipt,
		CiiReceipt
	}
}
