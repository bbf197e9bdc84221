/*
 * Shared helpers for reading a property's attribute, overlaying string arrays, and turning
 * certificate text into display names and a list of revocation-list addresses. The certificate
 * helpers work only on raw text: the issuer label prefers O and OU values and falls back to the CN
 * value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace EvneRix.Common
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public static class Util
    {
        /// <summary>
        /// Returns the first non-inherited attribute of type T on the property, or null when there
        /// is none. The loop always returns on its first pass.
        /// </summary>
        public static T GetPropertyAttribute<T>(this PropertyInfo prop) where T : class
        {
            object[] attributes = prop.GetCustomAttributes(typeof(T), false);
            for (int i = 0; i < attributes.Length; i++)
            {
                object attr = attributes[i];
                return attr as T;
            }
            return default(T);
        }

        /// <summary>
        /// Merges the arrays by position. The result is as long as the longest array, and a later
        /// array's non-empty entry replaces an earlier one, so {"a",""} and {"","b","c"} give
        /// {"a","b","c"}. Positions empty in every array stay null, and passing no arrays makes Max
        /// throw.
        /// </summary>
        public static string[] CoalesceArrays(params string[][] arrays)
        {
            var len = arrays.Max(x => x.Length);
            string[] result = new string[len];

            foreach (var array in arrays)
            {
                for (int i = 0; i < array.Length; i++)
                {
                    if (!string.IsNullOrEmpty(array[i]))
                        result[i] = array[i];
                }
            }
            return result;
        }


        #region Revocation lists

        public static class RevocationListFormatter
        {
            /// <summary>
            /// Captures from URL= to the end of that line. Multiline mode and '.' stop the capture
            /// at the newline, and a trailing carriage return is trimmed later.
            /// </summary>
            static Regex crlEndpointRegex = new Regex("URL=(http.*)\\n?", RegexOptions.Compiled | RegexOptions.Multiline);
            /// <summary>
            /// Matches an address followed by a note inside parentheses at the very end of the
            /// captured text, and captures the address.
            /// </summary>
            static Regex parenthesesCheckRegex = new Regex(@"^(http.*?)\s*\(.*\)\s?$", RegexOptions.Singleline | RegexOptions.Compiled);

            public static string ParseCrlList(string crlList)
            {
                // Null or empty input returns an empty string, while non-empty input without any
                // URL= entry throws.
                if (string.IsNullOrEmpty(crlList)) return string.Empty;

                List<string> urls = new List<string>();

                MatchCollection matches = crlEndpointRegex.Matches(crlList);
                foreach (Match partResult in matches)
                {
                    string currentURL = partResult.Groups[1].Value.Trim();
                        
                    Match parenthesesMatch = parenthesesCheckRegex.Match(currentURL);
                    if (parenthesesMatch.Success)
                    {
                        // fix cases like: http://crl.managed.entrust.com/server3.crl (base CRL 342 - 2016-10-14 18:08:38 GMT)
                        currentURL = parenthesesMatch.Groups[1].Value.ToString().Trim();
                    }

                    urls.Add(currentURL);
                }

                if (urls.Count == 0) throw new InvalidOperationException("Cannot locate necessary certificate revocation server information");

                // reverse URLs so they are downloaded in the correct order

                urls.Reverse();

                // The addresses are joined with the character whose code is 28.
                return string.Join(((char)28).ToString(), urls.ToArray());
            }
        }

        #endregion

        #region Certificate name parsing

        public static string GetCertIdentifier_Issuer(string rawText)
        {
            // Spaces around '=' are removed first, so 'O = X' and 'O=X' pass the same prefix
            // tests.
            string normal = rawText.Replace(" =", "=").Replace("= ", "=");
            if (normal.ToUpper().Contains("CN=ORC ") || normal.ToUpper().Contains("CN=WIDEPOINT ORC"))
            {
                return "WidePoint: ORC";
            }

            // The components are split on commas and reversed, so the O= value used is the last
            // one in the original text and the OU values appear in reverse. 'CN=X, OU=A, OU=B,
            // O=Org' gives 'Org: B A'.
            var split = normal.Split(',').ToList();
            for (int i = 0; i < split.Count; i++)
                split[i] = split[i].Trim();
            split.Reverse();

            var O = split.FirstOrDefault(x => x.StartsWith("O="))?.Substring("O=".Length)?.Trim();
            var OU = string.Join(" ", split.Where(x => x.StartsWith("OU=")).Select(x => x.Substring("OU=".Length)).ToArray()).Trim();

            // Without both an organization and a unit, the CN value is used, parsed from the
            // unnormalized text.
            if (string.IsNullOrEmpty(O) || string.IsNullOrEmpty(OU))
                return GetCertIdentifier_CN(rawText);

            return O + ": " + OU;
        }

        /// <summary>
        /// Returns the CN value: the text after CN= up to the first comma, or, when attributes are
        /// separated only by spaces, up to the space before the next attribute name. 'CN=JOHN SMITH
        /// OU=X' backs up from '=' over OU and returns 'JOHN SMITH ' with its trailing space, and
        /// text without CN= is returned whole.
        /// </summary>
        public static string GetCertIdentifier_CN(string rawText)
        {
            string normal = rawText.Replace("CN =", "CN=");
            if (!normal.Contains("CN=")) return rawText;
            var after = normal.Substring(normal.IndexOf("CN=") + "CN=".Length).Trim();
            if (!after.Contains("=")) return after;
            if (after.Contains(",")) return after.Substring(0, after.IndexOf(","));

            var equalsIndex = after.IndexOf("=") - 1;
            while (after[equalsIndex] == ' ' && equalsIndex > 0) equalsIndex--;
            if (equalsIndex == 0) return after; // BAD CERTIFICATE!

            while (after[equalsIndex] != ' ' && equalsIndex > 0) equalsIndex--;
            if (equalsIndex == 0) return after; // BAD CERTIFICATE!

            return after.Substring(0, equalsIndex + 1);
        }

        #endregion
    }
}
