/*
 * Rejects a print command if any of its items has no template, and otherwise succeeds through the
 * implicit conversion from true.
 */
using System.Linq;
using EvneZo.Validation;

namespace EvneZo
{
    class PrintCommandValidator : IValidator<PrintCommand>
    {
        public ValidationResult Validate(PrintCommand t)
        {
            if (t.Items.Any(i => i.Template == null))
                return ValidationResult.CreateForFailure("Error loading the requested template(s).");
            return true;
        }
    }
}
