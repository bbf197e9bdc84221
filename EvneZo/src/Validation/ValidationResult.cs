/*
 * A pass or fail outcome with an optional message, usable directly as a bool or as a string
 * through implicit conversions.
 */
namespace EvneZo.Validation
{
	public struct ValidationResult
	{
		/// <summary>
		/// Built through the bool conversion, so Message stays null.
		/// </summary>
		public static ValidationResult Success { get { return true; } }

		public static ValidationResult CreateForFailure(string message)
		{
			return new ValidationResult { Result = false, Message = message };
		}

		public bool Result { get; set; }
		public string Message { get; set; }

		public static implicit operator bool(ValidationResult result)
		{
			return result.Result;
		}

		public static implicit operator string(ValidationResult result)
		{
			return result.Message;
		}

		/// <summary>
		/// A plain bool converts with no message, and a default struct is a failure whose message
		/// is null.
		/// </summary>
		public static implicit operator ValidationResult(bool success)
		{
			return new ValidationResult { Result = success };
		}
	}

	
}
