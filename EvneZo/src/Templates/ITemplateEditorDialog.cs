/*
 * A view contract for the template editor, where a template type and one of its entries are
 * chosen, and the page, margins, font, active-on time and field layout are edited. The presenter
 * fills it with Set calls and turns each area on or off. The observer reports each edit, and field
 * edits carry both the row index and the field id. Import, export, free text and mark inactive use
 * the prompt and select methods, which return the user's answer.
 */
using System;
using System.Collections.Generic;
using EvneZo.Validation;
using EvneZo.VC;

namespace EvneZo.Templates
{
	internal interface ITemplateEditorDialog
	{
		void SetObserver(ITemplateEditorDialogObserver observer);
		void SetTemplateTypes(IEnumerable<TemplateType> templates);
		void SetTemplateEntries(IEnumerable<TemplateEntry> entries);
		/// <summary>
		/// Adds an entry and selects it in one step.
		/// </summary>
		void AddAndSelectTemplateEntry(TemplateEntry entry);
		void SetFields(IEnumerable<Field> items);
		void AppendField(Field field);
		void FocusField(int index);

		void SetTemplateEntriesSensitivity(bool sensitive);
		void SetImportActionSensitivity(bool sensitive);
		void SetActiveOnSensitivity(bool sensitive);
		void SetTemplateSensitivity(bool sensitive);
		void SetMarkInactiveSensitivity(bool sensitive);

		void SetActiveOn(DateTime? activeOn);
		void SetFont(string font, float emSize);

		void SetPageSize(float pageWidth, float pageHeight);
		void SetMarginSize(float topMargin, float leftMargin, float bottomMargin, float rightMargin);

		void SetFieldEnabled(int index, bool enabled);
		void SetFieldLabel(int index, string label, string fieldId);
		void SetFieldLine(int index, int line);
		void SetFieldColumn(int index, int column);

		void Run();
		void Close();

		void ShowActiveOnRequiredErrorMessage();
		/// <summary>
		/// Returns whether the user confirmed retiring the entry.
		/// </summary>
		bool VerifyMarkInactive(TemplateEntry entry);
		string PromptForFreeTextFieldLabel();
		/// <summary>
		/// The callback checks each proposed name and returns a ValidationResult for it.
		/// </summary>
		string PromptForImportedTemplateName(string suggestedName, Func<string, ValidationResult> validationCb);
		string SelectExportFile();
		string SelectImportFile();
		void ShowReprintRequiredErrorMessage();
	}

	public interface ITemplateEditorDialogObserver
	{
		void PreviewActivated();
		void OkActivated();
		void CancelActivated();
		void ImportActivated();
		void ExportActivated();
		void MarkInactiveActivated();
		void AddFreeTextActivated();

		void TemplateTypeUnselected();
		void TemplateTypeSelected(TemplateType template);
		void TemplateEntryUnselected();
		void TemplateEntrySelected(TemplateEntry entry);

		void ActiveOnChanged(DateTime? activeOn);
		void FontChanged(string font, float emSize);

		void PageWidthChanged(float newWidth);
		void PageHeightChanged(float newHeight);

		void TopMarginChanged(float newVal);
		void BottomMarginChanged(float newVal);
		void LeftMarginChanged(float newVal);
		void RightMarginChanged(float newVal);

		void FieldEnabled(int index, string fieldId);
		void FieldDisabled(int index, string fieldId);
		void FieldLabelChanged(int index, string label, string fieldId);
		void FieldLineChanged(int index, int line, string fieldId);
		void FieldColumnChanged(int index, int column, string fieldId);
	}
}
