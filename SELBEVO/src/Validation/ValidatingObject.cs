/*
 * Validates any subclass by reflection: every public instance property that carries a
 * ValidationAttribute is read and tested against that attribute's rules. All failures are
 * collected before anything is thrown, so one ValidationException reports every problem at once. A
 * message can be formatted with another property's value.
 */
using SELBEVO.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace SELBEVO.Validation
{
	public abstract class ValidatingObject
	{
		public void Validate()
		{
            var allMessages = new List<string>();
			var props = GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public);

            // Get all properties with the ValidationAttribute
            var failedProperties = props
                .Select(property => new { property, attr = Util.GetAttribute<ValidationAttribute>(property) })
                .Where(a => a.attr != null)
                .Select(a => new { a, currentValue = a.property.GetValue(this, null) })
                .Where(a => (a.a.attr.ValidIfNull && a.currentValue != null) // Only null is valid, but it is not null
                    || (a.a.attr.ValidState != null && !a.a.attr.ValidState.Equals(a.currentValue)) // Valid state exists and it doesn't equal the state
                    || (!a.a.attr.ValidIfNull && a.a.attr.ErrorState == null && a.currentValue == null) // Can't be null, no error state specified and it is null
                    || (a.a.attr.ErrorState != null && a.a.attr.ErrorState.Equals(a.currentValue))) // Specified error state and they're the same
                .Select(a => new { a.a.attr.ErrorMessage, a.a.attr.ErrorDataProperty, a.a.property.Name });

            // failedProperties is evaluated lazily, so properties are read and tested as this loop
            // runs. For example, ErrorState 0 fails a property equal to 0, and ValidState true
            // fails any other value.
            foreach (var failure in failedProperties)
            {
                var message = failure.ErrorMessage;
                if (failure.ErrorDataProperty != null)
                {
                    // format the message using the corresponding property
                    // The property may be situated after this property in the class
                    var messageProp = props.First(x => x.Name == failure.ErrorDataProperty);
                    // The data property is found with First, so a name that matches no public
                    // property throws InvalidOperationException rather than producing a message.
                    var messageDataValue = messageProp.GetValue(this, null);

                    // The data value fills {0}, so "Expires in {0} days" with 5 gives "Expires in
                    // 5 days".
                    message = string.Format(failure.ErrorMessage, messageDataValue);
                }
                allMessages.Add(message);
            }

            // If we have at least one validation failure
            if (allMessages.Count > 0)
                throw new ValidationException(allMessages);
        }
	}

    /// <summary>
    /// Represents a failure to validate an object.  
    /// Contains a list of all validation failure messages from which the object may be used
    /// to disply a list of messages to the user.
    /// </summary>
    public class ValidationException : Exception
    {
        /// <summary>
        /// A list of messages indicating why the validation failed
        /// </summary>
        public string[] ValidationFailures { get; private set; }

        /// <summary>
        /// Returns all failure messages in one string, joined by newlines
        /// </summary>
        public string AllFailureMessages
        {
            get
            {
                return JoinMessages(ValidationFailures);
            }
        }

        /// <summary>
        /// Creates a new ValidationException with the specified validation failure messages
        /// </summary>
        public ValidationException(IEnumerable<string> validationFailures)
            : base(JoinMessages(validationFailures))
        {
            // The sequence is enumerated again after base() has joined it, so it must give the
            // same contents both times.
            ValidationFailures = validationFailures.ToArray();
        }

        private static string JoinMessages(IEnumerable<string> allMessages)
        {
            // Messages are joined with newlines. If the credentialing contact sentence appears in
            // more than one message, every copy is removed and a single copy is appended at the
            // end.
            var joinMessages = string.Join(Environment.NewLine, allMessages.ToArray());

            // If there's more than one message, move the standard contact message to the end of the text
            if (allMessages.Count(x => x.Contains(Constants.Message.Certificate.ContactCredAdmin)) > 1)
            {
                joinMessages = joinMessages.Replace(Constants.Message.Certificate.ContactCredAdmin, string.Empty);
                joinMessages += Environment.NewLine + Constants.Message.Certificate.ContactCredAdmin;
            }

            return joinMessages;
        }
    }
}
