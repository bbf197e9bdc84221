/*
 * Turns each Target value into a TemplateType that pairs the value with a fixed display label from
 * a static table. The presenter uses it to build the list of layout kinds shown in the dialog.
 */
using System.Collections.Generic;
using EvneZo.Mapping;

namespace EvneZo.Templates
{
    public class TargetToTemplateTypeMapper : IMapper<Target, TemplateType>
    {
        public TemplateType Map(Target input)
        {
            // A Target with no entry in Labels makes the dictionary throw KeyNotFoundException.
            // For example, Target.CiiReceipt becomes a new TemplateType named "Receipt (CII)".
            return new TemplateType(input, Labels[input]);
        }

        /// <summary>
        /// Built once and shared by all instances; each Target listed here has exactly one label.
        /// </summary>
        private static readonly Dictionary<Target, string> Labels = new Dictionary<Target, string>
                                                                        {
                                                                            {Target.NrmPrescription, "Prescription (Non-C)"},
                                                                            {Target.CiiPrescription, "Prescription (CII)"},
                                                                            {Target.C35Prescription, "Prescription (C35)"},
                                                                            {Target.NrmOrderForSignature, "Order For Signature (Non-C)"},
                                                                            {Target.CiiOrderForSignature, "Order For Signature (CII)"},
                                                                            {Target.C35OrderForSignature, "Order For Signature (C35)"},
                                                                            {Target.NrmReceipt, "Receipt (Non-C)"},
                                                                            {Target.CiiReceipt, "Receipt (CII)"},
                                                                        };
    }
}
