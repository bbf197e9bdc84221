/*
 * Provides the message-box notification service and small static helpers. The helpers read an
 * attribute from a property, flatten an exception chain into one message, and reduce X.509 issuer
 * and subject strings to short display names. The issuer helper falls back to the subject helper
 * when the organisation fields are missing.
 */
using System;
using System.Linq;
using System.Reflection;

namespace SELBEVO.Common
{
    public class MessageBoxNotificationService : INotificationService
    {
        public void Notify(string notification, string title, NotificationType type)
        {
            var buttons = System.Windows.MessageBoxButton.OK;
            // The icon is chosen before the box is shown, so an unrecognised type throws and no
            // box appears.
            var icon = IconFor(type);

            // Blocks until the user clicks OK.
            System.Windows.MessageBox.Show(notification, title, buttons, icon);
        }

        private System.Windows.MessageBoxImage IconFor(NotificationType type)
        {
            switch (type)
            {
                case NotificationType.Info:
                    return System.Windows.MessageBoxImage.None;
                case NotificationType.Warning:
                    return System.Windows.MessageBoxImage.Exclamation;
                case NotificationType.Error:
                    return System.Windows.MessageBoxImage.Error;
                default:
                    throw new NotImplementedException($"The NotificationType '{type}' is not recognized.");
            }
        }
    }



    public static class Util
    {
        public static T GetAttribute<T>(PropertyInfo propInfo) where T : Attribute
        {
            // Inherited attributes are included; the first match is returned, or null when there
            // is none.
            var attrs = propInfo.GetCustomAttributes(typeof(T), true);

            return attrs.FirstOrDefault() as T;
        }

        public static string UnwindMessages(Exception ex, string separator = "\n")
        {
            // Each inner exception is prepended, so the result lists innermost first. For example,
            // an outer A wrapping B yields "B - msgB", then the separator, then "A - msgA".
            string message = ex.GetType().Name + " - " + ex.Message;

            for (Exception inner = ex.InnerException; inner != null; inner = inner.InnerException)
            {
                message = inner.GetType().Name + " - " + inner.Message + separator + message;
            }

            return message;
        }

        /// <summary>
        /// Extracts a representation of the certificate issuer that will best identify to the user who issued their certificate
        /// </summary>
        /// <param name="rawText">The raw text (CN=..., OU=...,[etc])provided by X509Certificate</param>
        /// <returns></returns>
        public static string GetCertIdentifier_Issuer(string rawText)
        {
            // Spaces around equals signs are removed so the O= and OU= prefix tests below also
            // match "O = Org".
            string text = rawText.Replace(" =", "=").Replace("= ", "=");
            // Matched case-insensitively and returned as a fixed label before any parsing.
            if (text.ToUpper().Contains("CN=ORC ") || text.ToUpper().Contains("CN=WIDEPOINT ORC")) return "WidePoint: ORC";

            var parts = text.Split(',').ToList();
            for (int i = 0; i < parts.Count; i++) parts[i] = parts[i].Trim();

            // Identify using the Org/Org Unit, because the CN on client certs issued by systems such as
            // Go Trust have GUIDs in lieu of the provider's name
            parts.Reverse();
            // After the reverse, FirstOrDefault picks the last O= in the original order and the
            // OUs are joined last-first: "CN=X, OU=A, OU=B, O=Org" gives "Org: B A".
            string orgName = parts.FirstOrDefault(x => x.StartsWith("O="))?.Substring("O=".Length)?.Trim();
            string ou = string.Join(" ", parts.Where(x => x.StartsWith("OU=")).Select(x => x.Substring("OU=".Length)).ToArray()).Trim();

            // Both an organisation and a unit are required; otherwise the subject helper runs on
            // the original, unnormalised text.
            if (string.IsNullOrEmpty(orgName) || string.IsNullOrEmpty(ou)) return GetCertIdentifier_CN(rawText);

            return orgName + ": " + ou;
        }

        /// <summary>
        /// Extracts a representation of the certificate's subject that will best identify to the user whose certificate they are viewing
        /// </summary>
        /// <param name="rawText">The raw text (CN=..., OU=...,[etc])provided by X509Certificate</param>
        /// <returns></returns>
        public static string GetCertIdentifier_CN(string rawText)
        {
            string text = rawText.Replace("CN =", "CN=");

            // If the Subject is missing the CN attribute entirely, return the raw text as-is
            if (!text.Contains("CN=")) return rawText;

            // If the Subject's CN attribute was not missing, extract the text following 'CN='
            string retent = text.Substring(text.IndexOf("CN=") + "CN=".Length).Trim();

            // If there are no further equal signs, return the remaining text (case: 'CN=blah')
            if (!retent.Contains("=")) return retent;

            // If there is a ',', cut off everything from the ',' on (case: 'CN=blah,OU=blah2,DN=blah3')
            if (retent.Contains(",")) return retent.Substring(0, retent.IndexOf(","));

            // There is another attribute, but no ',' (case: 'CN=blah OU=blah2,DN=blah3') -- extract the first 'word' as the CN system dictates it should be 'CN=system blah value'
            int spaceIndx = retent.IndexOf("=") - 1;
            while (retent[spaceIndx] == ' ' && spaceIndx > 0) spaceIndx--;
            if (spaceIndx == 0) return retent;
            while (retent[spaceIndx] != ' ' && spaceIndx > 0) spaceIndx--;
            if (spaceIndx == 0) return retent;

            // Keeps everything up to and including the space before the next attribute's name, so
            // "Jane Doe OU=X" gives "Jane Doe " with a trailing space.
            return retent.Substring(0, spaceIndx + 1);
        }
    }
}
