/*
 * Renders a print command as a PrintDocument for the command's printer, for printing and for the
 * preview alike. Each item is set out by its template: the template's font (Courier New 10 when it
 * has none), page size and margins in inches, and each configured field as its label followed by
 * the item's text for that field, at its line and column counted from 1 in character cells of the
 * font ("M" wide). Each item starts a page, unless the command asks for multiple per page: then items follow
 * one below the other, a blank line apart, while they fit. Printing the document again starts
 * again at the first item.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using EvneZo.Mapping;
using EvneZo.Templates;

namespace EvneZo.Printing
{
    internal class PrintCommandToPrintDocumentMapper : IMapper<PrintCommand, PrintDocument>
    {
        private const string DEFAULT_FONT_FAMILY = "Courier New";
        private const float DEFAULT_FONT_EM_SIZE = 10;

        public PrintDocument Map(PrintCommand command)
        {
            var items = command.Items.ToList();
            var document = new PrintDocument();
            document.PrinterSettings.PrinterName = command.Printer.Name;
            var first = items.Select(i => i.Template).FirstOrDefault();
            if (first != null && first.PageWidth > 0 && first.PageHeight > 0)
                document.DefaultPageSettings.PaperSize = new PaperSize("Template", (int)(first.PageWidth * 100), (int)(first.PageHeight * 100));

            var next = 0;
            document.BeginPrint += (sender, e) => next = 0;
            document.PrintPage += (sender, e) =>
            {
                // The layout is worked out in hundredths of an inch, the unit of a printer's page.
                // Mono's printing on Unix alone (not its preview) draws text in points and sizes
                // fonts as if their pixels at 96 per inch were points: both are scaled back here.
                var monoPrint = Type.GetType("Mono.Runtime") != null && !document.PrintController.IsPreview;
                var scale = monoPrint ? 0.72f : 1f;
                var fontScale = monoPrint ? 0.75f : 1f;
                var top = 0f;
                while (next < items.Count)
                {
                    var template = items[next].Template;
                    using (var font = string.IsNullOrEmpty(template.FontFamily) || template.FontEmSize <= 0
                        ? new Font(DEFAULT_FONT_FAMILY, DEFAULT_FONT_EM_SIZE * fontScale)
                        : new Font(template.FontFamily, template.FontEmSize * fontScale))
                    {
                        var lineHeight = font.GetHeight(100) / fontScale;
                        var height = (template.Items.Select(c => c.Line).DefaultIfEmpty(1).Max() + 1) * lineHeight;
                        if (top > 0 && (!command.MultiplePerPage || top + height > (template.PageHeight - template.TopMargin - template.BottomMargin) * 100))
                            break;
                        DrawItem(e.Graphics, items[next], font, lineHeight, ColumnWidth(font) / fontScale, top, scale);
                        top += height;
                    }
                    next++;
                }
                e.HasMorePages = next < items.Count;
            };
            return document;
        }

        /// <summary>
        /// The width of the font's "M", in hundredths of an inch.
        /// </summary>
        private static float ColumnWidth(Font font)
        {
            using (var bitmap = new Bitmap(1, 1))
            using (var graphics = Graphics.FromImage(bitmap))
                return graphics.MeasureString("M", font, PointF.Empty, StringFormat.GenericTypographic).Width * 100 / graphics.DpiX;
        }

        /// <summary>
        /// Draws the item's fields with their top at the given distance below the top margin, all
        /// in hundredths of an inch. A field the item does not carry, such as free text, prints its
        /// label alone.
        /// </summary>
        private static void DrawItem(Graphics graphics, PrintItem item, Font font, float lineHeight, float columnWidth, float top, float scale)
        {
            foreach (var config in item.Template.Items)
            {
                var field = item.Item[config.TemplateItemID];
                graphics.DrawString(config.Label + (field == null ? null : field.Text), font, Brushes.Black,
                    (item.Template.LeftMargin * 100 + (config.Column - 1) * columnWidth) * scale,
                    (item.Template.TopMargin * 100 + top + (config.Line - 1) * lineHeight) * scale,
                    StringFormat.GenericTypographic);
            }
        }
    }
}
