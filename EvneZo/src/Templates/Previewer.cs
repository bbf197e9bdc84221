/*
 * Previews a template with the target's sample order in the preview view.
 */
namespace EvneZo.Templates
{
    internal class Previewer : IPreviewer
    {
        private readonly ISampleRepository _sampleRepo;
        private readonly IPreviewView _view;

        public void Preview(Target target, Template template)
        {
            _view.ShowPreview(_sampleRepo.GetSample(target), template);
        }

        public Previewer(ISampleRepository sampleRepository, IPreviewView view)
        {
            _sampleRepo = sampleRepository;
            _view = view;
        }
    }
}
