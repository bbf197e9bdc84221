/*
 * Serializable page margin and page size values as floats; any field left unset defaults to zero.
 */
namespace EvneZo.Templates
{
	[System.Serializable]
	public struct PageMarginsDto
	{
		public float Left;
		public float Right;
		public float Top;
		public float Bottom;
	}

	[System.Serializable]
	public struct PageSizeDto
	{
		public float Width;
		public float Height;
	}
}
