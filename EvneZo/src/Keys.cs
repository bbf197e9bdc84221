/*
 * Shared string constants: server codes for each template target, a free-text description, a user
 * message and XML fragments.
 */
namespace EvneZo
{
	public static class Keys
	{
		
		public static class TemplateTargets
		{
			/// <summary>
			/// Eight codes, one for each Target value; like Target, they have no C35 receipt.
			/// </summary>
			public const string NRM_PRESCRIPTION 		= "NRMPRESCRIPTION";
			public const string CII_PRESCRIPTION 		= "CIIPRESCRIPTION";
			public const string C35_PRESCRIPTION 		= "C35PRESCRIPTION";
			public const string NRM_ORDERFORSIGNATURE	= "NRMORDERFORSIGNATURE";
			public const string CII_ORDERFORSIGNATURE	= "CIIORDERFORSIGNATURE";
			public const string C35_ORDERFORSIGNATURE	= "C35ORDERFORSIGNATURE";
			public const string NRM_RECEIPT				= "NRMRECEIPT";
			public const string CII_RECEIPT				= "CIIRECEIPT";
		}

		public static class FreeText
		{
			public const string DESCRIPTION				= "FreeText";
		}

		public static class UserMessages
		{
			public const string MULTIPLE_ORDERS_PER_PAGE_DIFFERENT_PRINTERS_SELECTED = "In order to print multiple orders on the same page the selected printers must be the same.";
		}

		public static class XmlFields
		{
			/// <summary>
			/// Search and replace pairs that TemplateRepository.Get applies to fetched template
			/// text: MESSAGE_ID becomes RX_REF_ID, and MESSAGE_ID_LABEL becomes RX_REF_ID_LABEL.
			/// </summary>
			public const string MESSAGE_ID				= "<Id>MessageId</Id>";
			public const string MESSAGE_ID_LABEL		= "<Label>Message Id: </Label>";
			public const string RX_REF_ID				= "<Id>Rx Ref#</Id>";
			public const string RX_REF_ID_LABEL			= "<Label>Rx Ref#: </Label>";
		}
	}
}
