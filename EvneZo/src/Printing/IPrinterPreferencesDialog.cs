/*
 * A dialog for default order printers and print prompt settings at chosen parameter levels. The
 * presenter fills the level and template type lists and turns each section on or off. The observer
 * reports selections of level, target, template type and printer, plus OK, Apply and Cancel.
 */
using System.Collections.Generic;
using EvneZo.Parameters;
using EvneZo.Templates;
using EvneZo.UI;
using EvneZo.VC;

namespace EvneZo.Printing
{
	internal interface IPrinterPreferencesDialog
	{
		void Run();
		void Close();

		/// <summary>
		/// Returns true if the user agrees to clear the printer.
		/// </summary>
		bool ConfirmOkToClearPrinter();

		void SetObserver(IPrinterPreferencesDialogObserver observer);
		void SetDefaultOrderPrinterSensitivity(bool sensitive);
		void SetOrderPrinterTargetSensitivity(bool sensitive);
		void SetOrderPrinterSensitivity(bool sensitive);

		void SetOrderPrinterTemplateTypes(IEnumerable<TemplateType> templateTypes);
		
		void SetOrderPrinterLevels(IEnumerable<ParameterLevel> levels);
		void SetDefaultOrderPrinter(Printer? printer);

		void SetPrintPromptLevels(IEnumerable<ParameterLevel> levels);
		void SetPrintPromptSensitivity(bool sensitive);
		/// <summary>
		/// Null is accepted as a third state besides true and false.
		/// </summary>
		void SetPrintPrompt(bool? prompt);
	}

	internal interface IPrinterPreferencesDialogObserver
	{
		void OkActivated();
		void ApplyActivated();
		void CancelActivated();
		void PrintPromptLevelSelected(ParameterLevel level);
		void PrintPromptLevelUnselected();
		void PrintPromptChanged(bool? prompt);
		void OrderPrinterTargetSelected(ParameterTarget target);
		void OrderPrinterTargetUnselected();
		void OrderPrinterTemplateTypeSelected(TemplateType template);
		void OrderPrinterTemplateTypeUnselected();
		void OrderPrinterSelected(Printer printer);
		void OrderPrinterUnselected();
	}
}
