/*
 * Lists a target's templates and loads, saves or retires one of them.
 */
namespace EvneZo.Templates
{
	public interface ITemplateRepository
	{
		System.Collections.Generic.IEnumerable<TemplateEntry> GetAll(Target target);
		Template Get(TemplateEntry entry);
		void Save(TemplateEntry entry, Template template);
		void MarkInactive(TemplateEntry entry);
	}
}
