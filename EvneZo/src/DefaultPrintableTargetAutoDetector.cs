/*
 * Picks a medication target from the order's controlled-substance class, CII or everything else,
 * and returns no target for a null order.
 */
using EvneZo.Templates;

namespace EvneZo
{
    internal class DefaultPrintableTargetAutoDetector : IPrintableTargetAutoDetector
    {
        public Target? Detect(IPrintable printable)
        {
            if (printable == null)
                return null;
            return printable.IsCii() ? Target.CiiPrescription : Target.NrmPrescription;
        }
    }
}
