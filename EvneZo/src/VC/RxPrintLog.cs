/*
 * Records each printed order on the server, sending the order id, the printer name, an action code
 * and the reprint reason.
 */
using System.Collections.Generic;
using EvneZo.Templates;
using EvneZo.Printing;
using CIA_CSS;

namespace EvneZo.VC
{
	internal class RxPrintLog : IRxPrintLog
	{
		const string	LOG_RPC			= "BEHORXFN PRINTLOG";

		readonly ICSS_Session			_session;
		/// <summary>
		/// Action codes by target, used when no reason is needed. C35 and receipt targets are
		/// absent, so they send an empty code.
		/// </summary>
		static readonly Dictionary<Target, string> TargetActionMap = new Dictionary<Target,string>{
				{ Target.NrmPrescription, "0"},
				{ Target.CiiPrescription, "0"},
				{ Target.NrmOrderForSignature, "2"},
				{ Target.CiiOrderForSignature, "2"},
			};

		public void LogPrint(IPrintable printable, Target target, Printer printer, PrintReason printReason)
		{
			var fieldInstance = printable["OrderID"];

			// Label does not support logging
			if (fieldInstance == null || string.IsNullOrEmpty(fieldInstance.Text))
				return;

			object[] args = {
				fieldInstance.Text,
				printer.Name,
				GetAction(printable, target),
				GetComment(printReason)
			};

			// The string returned by the call is ignored.
			_session.CallRPCStr(LOG_RPC, args);
		}

		public RxPrintLog(ICSS_Session session)
		{
			_session = session;
		}

		private static string GetAction(IPrintable printable, Target target)
		{
			// A printable that needs a reason always logs "2", whatever the target.
			if (printable.NeedsReason())
				return "2";
			if (TargetActionMap.ContainsKey(target))
				return TargetActionMap[target];
			return string.Empty;
		}

		private static string GetComment(PrintReason reason)
		{
			// A missing reason is logged as an empty comment.
			if (reason == null) return string.Empty;
			return reason.ToString();
		}
	}

}
