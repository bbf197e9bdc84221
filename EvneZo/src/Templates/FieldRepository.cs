/*
 * The standard fields a template can place, one list in code: the fields that orders carry (the
 * elements of the order XML that the print job reads), the print time that the print job adds, and
 * REPRINT, which CII and C35 prescription templates must place. Orders for signature carry no Rx
 * number. Each field's sample value is what the preview prints; the DEA schedule's sample is of
 * the target's class.
 */
using System;
using System.Collections.Generic;

namespace EvneZo.Templates
{
    internal class FieldRepository : IFieldRepository
    {
        public IEnumerable<Field> GetAll(Target target)
        {
            var fields = new List<Field>();
            if (target != Target.NrmOrderForSignature && target != Target.CiiOrderForSignature && target != Target.C35OrderForSignature)
                fields.Add(Field.CreateStandard("RxNum", "Rx #", "500101"));
            fields.Add(Field.CreateStandard("PrintDateTime", "Printed", DateTime.Now.ToString()));
            fields.Add(Field.CreateStandard("Patient", "Patient", "DOE,JOHN Q"));
            fields.Add(Field.CreateStandard("Drug", "Drug", "AMOXICILLIN 500MG CAP"));
            fields.Add(Field.CreateStandard("Sig", "Sig", "TAKE ONE CAPSULE BY MOUTH THREE TIMES A DAY"));
            fields.Add(Field.CreateStandard("Quantity", "Qty", "30"));
            fields.Add(Field.CreateStandard("Refills", "Refills", "2"));
            fields.Add(Field.CreateStandard("Provider", "Provider", "PROVIDER,PAUL A"));
            fields.Add(Field.CreateStandard("OrderID", "Order #", "1001"));
            fields.Add(Field.CreateStandard("DEA", "DEA schedule", Schedule(target)));
            fields.Add(Field.CreateStandard("NeedsReason", "Needs reason", "True"));
            fields.Add(Field.CreateStandard("REPRINT", "Reprint", "REPRINT"));
            return fields;
        }

        /// <summary>
        /// A DEA schedule of the target's class: "2N" for CII, "3" for C35 and "6" otherwise.
        /// </summary>
        private static string Schedule(Target target)
        {
            switch (target)
            {
                case Target.CiiPrescription:
                case Target.CiiOrderForSignature:
                case Target.CiiReceipt:
                    return "2N";
                case Target.C35Prescription:
                case Target.C35OrderForSignature:
                    return "3";
                default:
                    return "6";
            }
        }
    }
}
