/*
 * Builds a domain Template from a deserialized TemplateDto, copying font, page size, margins and
 * every field entry in order.
 */
using EvneZo.Mapping;

namespace EvneZo.Templates
{
    public class TemplateDtoToTemplateMapper : IMapper<TemplateDto, Template>
    {
        public Template Map(TemplateDto input)
        {
            var ret = new Template();
            // A font equal to the empty struct is skipped, which leaves FontFamily null and the
            // size 0. Any other font goes through UpdateFont, which throws if the name is empty or
            // the size is not positive.
            if (!input.Font.Equals(FontDto.Empty))
            {
                ret.UpdateFont(input.Font.Name, input.Font.EmSize);

            }

            ret.PageHeight = input.PageSize.Height;
            ret.PageWidth = input.PageSize.Width;

            ret.LeftMargin = input.PageMargins.Left;
            ret.RightMargin = input.PageMargins.Right;
            ret.TopMargin = input.PageMargins.Top;
            ret.BottomMargin = input.PageMargins.Bottom;

            // Fields keep their file order, and a repeated id is added as a separate
            // configuration.
            foreach (var field in input.Fields)
            {
                var config = new FieldConfiguration(field.Id)
                                 {
                                     Label = field.Label,
                                     Line = field.Line,
                                     Column = field.Column
                                 };
                ret.AddItemConfiguration(config);
            }

            return ret;
        }
    }
}
