/*
 * Turns each Target value into the server's template code from Keys.TemplateTargets, under which
 * its templates are listed and its default template is stored.
 */
using System.Collections.Generic;
using EvneZo.Mapping;

namespace EvneZo.Templates
{
    /// <summary>
    /// Maps a Target to its code by lookup in one shared static table, so instances hold no state
    /// of their own and any instance gives the same answer.
    /// </summary>
    public class TargetToTemplateCodeMapper : IMapper<Target, string>
    {
        /// <summary>
        /// Built once per process and only read afterwards. Each prescription and
        /// order-for-signature kind has its own code, while receipts have entries only for Nrm and
        /// Cii.
        /// </summary>
        private static readonly Dictionary<Target, string> Codes = new Dictionary<Target, string>
                                                                       {
                                                                           {Target.NrmPrescription, Keys.TemplateTargets.NRM_PRESCRIPTION},
                                                                           {Target.CiiPrescription, Keys.TemplateTargets.CII_PRESCRIPTION},
                                                                           {Target.C35Prescription, Keys.TemplateTargets.C35_PRESCRIPTION},
                                                                           {Target.NrmOrderForSignature, Keys.TemplateTargets.NRM_ORDERFORSIGNATURE},
                                                                           {Target.CiiOrderForSignature, Keys.TemplateTargets.CII_ORDERFORSIGNATURE},
                                                                           {Target.C35OrderForSignature, Keys.TemplateTargets.C35_ORDERFORSIGNATURE},
                                                                           {Target.NrmReceipt, Keys.TemplateTargets.NRM_RECEIPT},
                                                                           {Target.CiiReceipt, Keys.TemplateTargets.CII_RECEIPT},
                                                                       };

        public string Map(Target input)
        {
            // The Dictionary indexer throws KeyNotFoundException for a Target with no entry
            // instead of returning null, so callers get either a code or an exception.
            return Codes[input];
        }
    }
}
