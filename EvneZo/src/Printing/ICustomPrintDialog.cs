/*
 * A view contract for the print dialog, which holds separate template and printer choices for
 * three slots: Nrm, Cii and C35. The presenter fills it through the Set and Select calls and hears
 * back through one observer. Most callbacks come in Selected and Unselected pairs, so every choice
 * can also be cleared. Print, preview and cancel arrive as separate callbacks, plus a second
 * preview callback that carries a template type.
 */
using System.Collections.Generic;
using EvneZo.Printing;
using EvneZo.Templates;
using EvneZo.UI;
using EvneZo.VC;

namespace EvneZo.Printing
{
	internal interface ICustomPrintDialog
	{
		void Run();
		void Close();
		void WarnUserPrinterRequired();
		void WarnUserTemplatesRequired();
		void ShowPreview(PrintCommand command);
		void SetTemplateLabels(string label, string controlledLabel, string controlled35Label);

		void SetTemplateSensitivity(bool normalSensitive, bool controlledSensitive, bool controlled35Sensitive);

		void SetCiiTemplates(IEnumerable<TemplateEntry> templates);
		void SetNrmTemplates(IEnumerable<TemplateEntry> templates);
		void SetC35Templates(IEnumerable<TemplateEntry> templates);

		void SetObserver(ICustomPrintDialogObserver observer);
		void SetPrinters(IEnumerable<Printer> printers);

		/// <summary>
		/// Any slot's default may be null.
		/// </summary>
		void SetDefaultPrinters(Printer? normal, Printer? cii, Printer? c35);
		void SetMultiplePerPage(bool multiplePerPage);

		void SelectNrmTemplate(int index);
		void SelectCiiTemplate(int index);
		void SelectC35Template(int index);
		/// <summary>
		/// Four text values describing the chosen printer, each set separately.
		/// </summary>
		void SetPrinterStatus(string status);
		void SetPrinterType(string type);
		void SetPrinterWhere(string where);
		void SetPrinterComment(string comment);
	}

	public interface ICustomPrintDialogObserver
	{
		void PrintActivated();
		void PreviewActivated();
		void TemplateTypePreviewActivated(string templateType);
		void CancelActivated();
		void PrinterSelected(Printer printer);
		void PrinterUnselected();
		void NrmPrinterSelected(Printer printer);
		void NrmPrinterUnselected();
		void CiiPrinterSelected(Printer printer);
		void CiiPrinterUnselected();
		void C35PrinterSelected(Printer printer);
		void C35PrinterUnselected();
		void NrmTemplateSelected(TemplateEntry template);
		void NrmTemplateUnselected();
		void CiiTemplateSelected(TemplateEntry template);
		void CiiTemplateUnselected();
		void C35TemplateSelected(TemplateEntry template);
		void C35TemplateUnselected();
		void MultipleOrdersPerPageChanged(bool multiplePerPage);
	}
}
