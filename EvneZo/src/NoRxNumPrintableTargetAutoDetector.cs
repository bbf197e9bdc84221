/*
 * Sends orders that have no prescription number to an order-for-signature target, split by CII
 * class. An order that has a number gets no target here.
 */
namespace EvneZo
{
    public class NoRxNumPrintableTargetAutoDetector : IPrintableTargetAutoDetector
    {
        private const string RX_NUM_FIELD = "RxNum";

        public Templates.Target? Detect(IPrintable printable)
        {
            var rxNum = printable[RX_NUM_FIELD];
            // A field that is present but empty counts the same as a missing one.
            if (rxNum != null && !string.IsNullOrEmpty(rxNum.Text))
                return null;
            return GetOrderForSignatureTarget(printable);
        }

        private static Templates.Target? GetOrderForSignatureTarget(IPrintable printable)
        {
            return (printable.IsCii()) ? Templates.Target.CiiOrderForSignature : Templates.Target.NrmOrderForSignature;
        }
    }
}
