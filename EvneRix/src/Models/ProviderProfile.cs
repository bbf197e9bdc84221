/*
 * Holds a prescriber's profile: the authorization flag, registration numbers, allowed drug
 * schedules, registration expiry and a signing certificate. The Cert* properties keep no state of
 * their own; they read and write straight through to the Certificate object, so replacing
 * Certificate changes what all of them return. Parse builds a profile from one '^'-separated line
 * and can carry over certificate details that were saved earlier.
 */
namespace EvneRix.Models
{
    using EvneRix.Common;
    using System;

    /// <summary>
    /// Represents all the useful profile information about a provider.
    /// </summary>
    internal class ProviderProfile
    {
        /// <summary>
        /// Every flag and date starts as an empty wrapper rather than null, so callers can read
        /// HasValue or convert to bool without a null check.
        /// </summary>
        public ProviderProfile()
        {
            this.IEN = string.Empty;
            this.AuthorizedToWriteMedOrders = new FilemanBoolean();
            this.DeaExpirationDate = new FilemanDate();
            this.ScheduleIINarcotic = new FilemanBoolean();
            this.ScheduleIINonNarcotic = new FilemanBoolean();
            this.ScheduleIIINarcotic = new FilemanBoolean();
            this.ScheduleIIINonNarcotic = new FilemanBoolean();
            this.ScheduleIV = new FilemanBoolean();
            this.ScheduleV = new FilemanBoolean();
            this.DeaNumber = string.Empty;
            this.VANumber = string.Empty;
            this.DeaXNumber = string.Empty;
            // Certificate must be assigned before the Cert* setters below, because each of them
            // writes into it; this fresh CertInfo replaces the one from the property initializer.
            this.Certificate = new CertInfo();
            this.CertSerial = string.Empty;
            this.CertThumbprint = string.Empty;
            this.CertCRL = string.Empty;
            // After these lines the certificate strings are empty rather than null, so
            // IsUninitialized returns true for a new profile.
            this.CertExpiration = null;
        }

        /// <summary>
        /// Internal Entry Number
        /// </summary>
        public string IEN { get; set; }

        /// <summary>
        /// AUTHORIZED TO WRITE MED ORDERS
        /// </summary>
        [Fileman("AUTHORIZED TO WRITE MED ORDERS", "53.1")]
        public FilemanBoolean AuthorizedToWriteMedOrders { get; set; }

        /// <summary>
        /// DEA#
        /// </summary>
        [Fileman("DEA#", "53.2")]
        public string DeaNumber { get; set; }

        /// <summary>
        /// VA#
        /// </summary>
        [Fileman("VA#", "53.3")]
        public string VANumber { get; set; }

        /// <summary>
        /// DEA# EXPIRATION DATE
        /// </summary>
        [Fileman("DEA# EXPIRATION DATE", "747.44")]
        public FilemanDate DeaExpirationDate { get; set; }

        /// <summary>
        /// DEA X
        /// </summary>
        [Fileman("DEA X", "53.11")]
        public string DeaXNumber { get; set; }

        /// <summary>
        /// SCHEDULE II NARCOTIC
        /// </summary>
        [Fileman("SCHEDULE II NARCOTIC", "55.1")]
        public FilemanBoolean ScheduleIINarcotic { get; set; }

        /// <summary>
        /// SCHEDULE II NON-NARCOTIC
        /// </summary>
        [Fileman("SCHEDULE II NON-NARCOTIC", "55.2")]
        public FilemanBoolean ScheduleIINonNarcotic { get; set; }

        /// <summary>
        /// SCHEDULE III NARCOTIC
        /// </summary>
        [Fileman("SCHEDULE III NARCOTIC", "55.3")]
        public FilemanBoolean ScheduleIIINarcotic { get; set; }

        /// <summary>
        /// SCHEDULE III NON-NARCOTIC
        /// </summary>
        [Fileman("SCHEDULE III NON-NARCOTIC", "55.4")]
        public FilemanBoolean ScheduleIIINonNarcotic { get; set; }

        /// <summary>
        /// SCHEDULE IV
        /// </summary>
        [Fileman("SCHEDULE IV", "55.5")]
        public FilemanBoolean ScheduleIV { get; set; }

        /// <summary>
        /// SCHEDULE V
        /// </summary>
        [Fileman("SCHEDULE V", "55.6")]
        public FilemanBoolean ScheduleV { get; set; }

        /// <summary>
        /// THUMBPRINT
        /// </summary>
        [Fileman("THUMBPRINT", "9999999.2")]
        public string CertThumbprint
        {
            get { return this.Certificate.Thumbprint; }
            set { this.Certificate.Thumbprint = value; }
        }

        public string CertSerial {
            get { return this.Certificate.Serial; }
            set { this.Certificate.Serial = value; }
        }

        public System.String CertCRL {
            get { return this.Certificate.CRL; }
            set { this.Certificate.CRL = value; }
        }

        public System.Nullable<System.DateTime> CertExpiration {
            get { return this.Certificate.Expiration; }
            set { this.Certificate.Expiration = value; }
        }

        public string CertPubKey
        {
            get { return this.Certificate.PublicKey; }
            set { this.Certificate.PublicKey = value; }
        }

        public string CertIssuedTo
        {
            get { return this.Certificate.IssuedTo; }
            set { this.Certificate.IssuedTo = value; }
        }

        public string CertIssuer
        {
            get { return this.Certificate.Issuer; }
            set { this.Certificate.Issuer = value; }
        }

        public CertInfo Certificate { get; set; } = new CertInfo();

        /// <summary>
        /// Reads pieces 0 through 10 by position and piece 12 for the thumbprint, so the line must
        /// hold at least thirteen pieces or the indexing throws. Flag text that is not recognised
        /// becomes false, and an empty flag piece becomes a flag with no value.
        /// </summary>
        public static ProviderProfile Parse(string IEN, string data, CertInfo savedCertInfo = null)
        {
            const char delimiter = '^';

            var fields = data.Split(delimiter);

            // The constructor runs first and fills in defaults, and then the initializer
            // overwrites them. The Certificate assignment replaces the default record, so when
            // nothing was saved the certificate strings start as null rather than empty.
            var profile = new ProviderProfile
            {
                IEN = IEN,
                AuthorizedToWriteMedOrders = FilemanBoolean.Parse(fields[0]),
                DeaNumber = fields[1],
                VANumber = fields[2],
                DeaXNumber = fields[3],
                ScheduleIINarcotic = FilemanBoolean.Parse(fields[4]),
                ScheduleIINonNarcotic = FilemanBoolean.Parse(fields[5]),
                ScheduleIIINarcotic = FilemanBoolean.Parse(fields[6]),
                ScheduleIIINonNarcotic = FilemanBoolean.Parse(fields[7]),
                ScheduleIV = FilemanBoolean.Parse(fields[8]),
                ScheduleV = FilemanBoolean.Parse(fields[9]),
                DeaExpirationDate = FilemanDate.Parse(fields[10]),
                // Keep the saved certificate information if current value is empty
                Certificate = savedCertInfo ?? new CertInfo()
            };

            // When savedCertInfo is given, Certificate is that same object, so a non-empty piece
            // writes its thumbprint into the caller's record and an empty piece keeps the saved
            // thumbprint. With nothing saved and an empty piece, the thumbprint stays null.
            if (string.IsNullOrEmpty(fields[12]))
                profile.Certificate.Thumbprint = savedCertInfo?.Thumbprint;
            else
                profile.Certificate.Thumbprint = fields[12];

            return profile;
        }
    }
}
