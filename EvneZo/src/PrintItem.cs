/*
 * Pairs a printable item with the template and target it is printed with. These three are fixed at
 * construction. The printer is nullable and settable, so it can stay unassigned or be filled in
 * later.
 */
namespace EvneZo
{
    #region Using Directives

    using EvneZo.Printing;
    using EvneZo.Templates;

    #endregion

    public class PrintItem
    {
        public PrintItem(IPrintable item, Template template, Target target)
        {
            this.Item = item;
            this.Template = template;
            this.Target = target;
        }

        #region Public Properties

        public IPrintable Item { get; private set; }

        public Printer? Printer { get; set; }

        public Template Template { get; private set; }

        public Target Target { get; private set; }

        #endregion
    }
}
