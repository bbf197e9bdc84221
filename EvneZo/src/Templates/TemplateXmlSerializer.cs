/*
 * Converts templates to and from XML text by mapping through TemplateDto and running XmlSerializer
 * on the DTO. The two mappers are supplied through the constructor.
 */
using System.IO;
using System.Xml.Serialization;
using EvneZo.Mapping;
using EvneZo.Serialization;

namespace EvneZo.Templates
{
    public class TemplateXmlSerializer : ISerializer<Template>
    {
        /// <summary>
        /// Built once per instance for the DTO type and reused in both directions.
        /// </summary>
        private readonly XmlSerializer _dtoSerializer = new XmlSerializer(typeof(TemplateDto));
        private readonly IMapper<Template, TemplateDto> _tToDtoMapper;
        private readonly IMapper<TemplateDto, Template> _dtoToTMapper;

        /// <summary>
        /// Null or empty text, or a root that is not a TemplateDto, gives null. Malformed XML makes
        /// XmlSerializer throw InvalidOperationException.
        /// </summary>
        public Template Deserialize(string str)
        {
            if(string.IsNullOrEmpty(str))
            {
                return null;
            }
            var dto = _dtoSerializer.Deserialize(new StringReader(str)) as TemplateDto;
            if(dto == null)
            {
                return null;
            }
            return _dtoToTMapper.Map(dto);
        }

        public string Serialize(Template t)
        {
            TemplateDto dto = _tToDtoMapper.Map(t);
            var sb = new StringWriter();
            _dtoSerializer.Serialize(sb, dto);
            // Returns the whole buffered text; since it was written through a StringWriter, the
            // XML declaration states utf-16.
            return sb.GetStringBuilder().ToString();
        }

        public TemplateXmlSerializer(IMapper<Template, TemplateDto> templateToDtoMapper,
                                     IMapper<TemplateDto, Template> dtoToTemplateMapper)
        {
            _tToDtoMapper = templateToDtoMapper;
            _dtoToTMapper = dtoToTemplateMapper;
        }
    }
}
