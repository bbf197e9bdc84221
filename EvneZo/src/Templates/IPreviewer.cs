/*
 * Preview contracts: a sample printable for each target, a previewer taking a target and a
 * template, and a view that shows a printable laid out by a template.
 */
namespace EvneZo.Templates
{
	public interface IPreviewView
	{
		void ShowPreview(IPrintable printable, Template template);
	}

	public interface IPreviewer
	{
		void Preview(Target target, Template template);
	}

	public interface ISampleRepository
	{
		IPrintable GetSample(Target target);
	}
}
