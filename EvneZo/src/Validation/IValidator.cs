/*
 * Checks a value and returns a ValidationResult, which carries a message on failure.
 */
namespace EvneZo.Validation
{
	public interface IValidator<T>
	{
		ValidationResult Validate(T t);
	}
}
