/*
 * A sample order for each target, made of the sample values of the target's standard fields, for
 * the template preview.
 */
using System.Linq;
using System.Xml;

namespace EvneZo.Templates
{
    internal class SampleRepository : ISampleRepository
    {
        private const string LABEL_FIELD = "Drug";

        private readonly IFieldRepository _fieldRepo;

        public IPrintable GetSample(Target target)
        {
            return new XmlNodePrintable(new XmlDocument().CreateElement("Sample"), LABEL_FIELD,
                _fieldRepo.GetAll(target).Select(f => (IFieldInstance)new FieldInstance(f.Id, f.SampleValue)).ToArray());
        }

        public SampleRepository(IFieldRepository fieldRepository)
        {
            _fieldRepo = fieldRepository;
        }
    }
}
