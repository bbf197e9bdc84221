/*
 * Format checks for credential fields, each returning pass or fail and handing back the text to
 * show through an out parameter. Except in SecureIdValidator, an empty or null value always passes
 * because these fields are optional. The message is set before any test, so callers receive it
 * even on success; only the DEA check swaps in a more specific one. Tests run on an upper-cased
 * copy of the input.
 */
using System;
using System.Text.RegularExpressions;

namespace EvneRix.Validators
{
    class SecureIdValidator
    {
        public bool Validate(string serial, string thumbprint, string crl, out string errorMessage)
        {
            // Both the serial number and the thumbprint must be non-empty; either one missing
            // counts as no certificate chosen.
            if (string.IsNullOrEmpty(serial) || string.IsNullOrEmpty(thumbprint))
            {
                errorMessage = "A signing certificate must be selected";
                return false;
            }
            errorMessage = null;
            return true;
        }           
    }

    class SubjectAlternativeNameValidator
    {
        public bool Validate(string text, out string errorMessage)
        {
            errorMessage = "MUST BE 3-50 CHARACTERS IN LENGTH AND CONTAINS AN '@' CHARACTER AND BE UNIQUE";

            if (string.IsNullOrEmpty(text))
                return true; //we can't know if it's already in use unless it's empty

            text = text?.ToUpper() ?? "";
            if (text.Length < 3 || text.Length > 50)
            {
                return false;
            }
            // Only the length range and the presence of '@' are tested; 'a@b' has length 3 and
            // passes.
            if (text.IndexOf("@") < 0)
            {
                return false;
            }

            return true;
        }

    }
    class VaNumberValidator
    {
        public bool Validate(string vaNumber, out string errorMessage)
        {
            errorMessage = "VA# MUST BE 3 to 10 CHARACTERS WITH NO SPACES";

            if (string.IsNullOrEmpty(vaNumber))
                return true;//not all providers will have a VA number so we exit early

            vaNumber = vaNumber?.ToUpper() ?? "";

            if (vaNumber.Length < 3 || vaNumber.Length > 10 || vaNumber.Contains(" "))
            {
                return false;
            }

            return true;
        }
    }

    class DeaXNumberValidator
    {
        public bool Validate(string deaXNumber, out string errorMessage)
        {
            errorMessage = "DEA X # MUST BE ONE X, ONE ALPHA FOLLOWED BY 7 DIGITS";

            if (string.IsNullOrEmpty(deaXNumber))
                return true;//not all providers will have a dea x number

            deaXNumber = deaXNumber?.ToUpper() ?? "";
            if (deaXNumber.Length != 9)
            {
                return false;
            }

            //An X Number would have a leading X, then an alpha character followed by 7 digits
            Regex regex = new Regex(@"^[X][A-Z]\d{7}");

            // The pattern has no end anchor, but the length check above fixes the input at nine
            // characters, so a match means exactly X, one letter and seven digits; 'xa1234567'
            // becomes 'XA1234567' and passes.
            return regex.IsMatch(deaXNumber);
        }
    }
    class DeaNumberValidator
    {
        public bool Validate(string deaNumber, out string errorMessage)
        {
            errorMessage = "DEA# MUST BE TWO UPPER CASE LETTERS FOLLOWED BY 7 DIGITS";
            if (string.IsNullOrEmpty(deaNumber))
                return true;  //not all providers will have a dea number. Verifers dont have them at all!  

            deaNumber = deaNumber?.ToUpper() ?? "";

            if (deaNumber.Length != 9)
            {
                return false;
            }
            // The first two characters must be letters; only a failure on the second letter gets
            // its own message.
            if (!char.IsLetter(Convert.ToChar(deaNumber[0])))
            {
                return false;
            }
            if (!char.IsLetter(Convert.ToChar(deaNumber[1])))
            {
                errorMessage = "DEA# FORMAT MISMATCH -- CHECK SECOND LETTER";
                return false;
            }
            if (!Regex.IsMatch(deaNumber.Substring(2), @"^[0-9]{7}$"))
            {
                return false;
            }

            //http://pharmacy.app.wisconsin.gov/dea_number_check.html
            double checkSum = Char.GetNumericValue(deaNumber[2]) + Char.GetNumericValue(deaNumber[4]) + Char.GetNumericValue(deaNumber[6])
                + (Char.GetNumericValue(deaNumber[3]) + Char.GetNumericValue(deaNumber[5]) + Char.GetNumericValue(deaNumber[7])) * 2;
            // The checksum adds the digits at indexes 2, 4 and 6 plus twice those at 3, 5 and 7,
            // and the last digit must equal its units digit; for 'AB1234563' that is 1+3+5 +
            // (2+4+6)*2 = 33, and 33 % 10 = 3 matches the final 3.
            if (checkSum % 10 != Char.GetNumericValue(deaNumber[8]))
            {
                errorMessage = "DEA# FORMAT ERROR -- CHECK DIGIT FAILED";
                return false;
            }
            return true;
        }
    } 
}
