/*
 * Pairs a Target with the display name the dialog lists for it; both are fixed at construction.
 */
namespace EvneZo.Templates
{
    public class TemplateType
    {
        public Target Target { get; private set; }
        public string Name { get; private set; }

        public TemplateType(Target target, string name)
        {
            Target = target;
            Name = name;
        }
    }
}
