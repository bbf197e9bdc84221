/*
 * Describes one validation rule for a property: the constructor turns a single state value into
 * either an error state (fail when equal) or a valid state (fail when not equal), and
 * ValidatingObject.Validate reads these values.
 */
using System;

namespace SELBEVO.Validation
{
    /// <summary>
    /// This attribute can be added to a property to indicate how the property should
    /// be considered when validating an object of the containing class.
    /// </summary>
	public class ValidationAttribute : Attribute
    {
        /// <summary>
        /// If the property is equal to this state, the validation has failed
        /// </summary>
        public object ErrorState { get; private set; }
        /// <summary>
        /// If the property is NOT equal to this state, the validation has failed
        /// </summary>
        public object ValidState { get; private set; }

        /// <summary>
        /// The message to display upon failure of validation
        /// </summary>
        public string ErrorMessage { get; private set; }

        /// <summary>
        /// If not null, the specified property will used to format the ErrorMessage string
        /// </summary>
        public string ErrorDataProperty { get; private set; }
        /// <summary>
        /// True only when ValidIfEqualsState is set with a null State, which means the property
        /// passes only while it is null.
        /// </summary>
        public bool ValidIfNull { get; private set; }

        /// <summary>
        /// Specify the conditions that indicate a failure of validation
        /// </summary>
        /// <param name="State">The value to compare the object property to</param>
        /// <param name="ErrorMessage">The validation failure message to display</param>
        /// <param name="ValidIfEqualsState">A bool that determines whether the condition of failure is "if the State is equal to the property" or "if the State is NOT equal to the property"</param>
        /// <param name="ErrorDataProperty"></param>
        public ValidationAttribute(object State, string ErrorMessage, bool ValidIfEqualsState = false, string ErrorDataProperty = null)
        {
            // State 0 with the default flag sets ErrorState to 0, so a property equal to 0 fails.
            // State null with the default flag leaves both states null, which Validate treats as
            // "must not be null".
            if (ValidIfEqualsState)
            {
                ValidState = State;
                if (State == null)
                    ValidIfNull = true;
            }
            else
                ErrorState = State;
            this.ErrorMessage = ErrorMessage;
            this.ErrorDataProperty = ErrorDataProperty;
        }
    }
}
