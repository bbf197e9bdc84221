/*
 * Flattens a Template into the XML DTO: font, page size and margins become nested values, and each
 * item configuration becomes one field entry in the template's item order. The font is copied as
 * is, so a template with no font gives a DTO font with a null name and size 0, which the reverse
 * mapper reads back as no font.
 */
using System.Linq;
using EvneZo.Mapping;

namespace EvneZo.Templates
{
    public class TemplateToTemplateDtoMapper : IMapper<Template, TemplateDto>
    {
        public TemplateDto Map(Template input)
        {
            var dto = new TemplateDto {Font = new FontDto{Name = input.FontFamily, EmSize = input.FontEmSize}};
            dto.PageSize = new PageSizeDto {Height = input.PageHeight, Width = input.PageWidth};
            dto.PageMargins = new PageMarginsDto
                                  {
                                      Left = input.LeftMargin,
                                      Right = input.RightMargin,
                                      Top = input.TopMargin,
                                      Bottom = input.BottomMargin,
                                  };
            // Each configuration maps one to one by id, label, line and column; nothing is
            // filtered or merged.
            foreach (var config in input.Items.Select(c => new FieldConfigDto 
                                                               {
                                                                   Id = c.TemplateItemID,
                                                                   Label = c.Label,
                                                                   Line = c.Line,
                                                                   Column = c.Column
                                                                       }))
            {
                dto.Fields.Add(config);
            }
            return dto;
        }
    }
}
