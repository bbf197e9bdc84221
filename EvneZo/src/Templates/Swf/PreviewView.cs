/*
 * Shows a printable laid out by a template in a modal print preview window, rendered by the print
 * renderer for the system's default printer, as it would print.
 */
using System.Drawing.Printing;
using System.Windows.Forms;
using EvneZo.Mapping;
using EvneZo.Printing;

namespace EvneZo.Templates.Swf
{
   internal class PreviewView : IPreviewView
   {
      private readonly IMapper<PrintCommand, PrintDocument> _printMapper;

      /// <summary>
      /// The renderer does not read the item's target, so the sample goes as the first one.
      /// </summary>
      public void ShowPreview(IPrintable printable, Template template)
      {
         var printerName = new PrinterSettings().PrinterName;
         var command = new PrintCommand(new Printer(printerName, printerName), new[] { new PrintItem(printable, template, default(Target)) });
         using (var previewDialog = new PrintPreviewDialog
                                    {
                                       Document = _printMapper.Map(command),
                                       UseAntiAlias = true,
                                       Width = 600,
                                       Height = 800,
                                       Text = "Template Preview"
                                    })
         {
            previewDialog.ShowDialog();
         }
      }

      public PreviewView(IMapper<PrintCommand, PrintDocument> printMapper)
      {
         _printMapper = printMapper;
      }
   }
}
