/*
 * Contract for the verifier edit screen: setters for the name and certificate details.
 * CertIssuedTo is also readable, so a presenter can read back the certificate subject that the
 * view shows.
 */
using System;
using EvneRix.Core;

namespace EvneRix.VerifierEdit
{
    interface IVerifierEditView : IView
    {
        string VerifierName { set; }
        string CertThumbprint { set; }
        string CertSerial { set; }
        string CertCRL { set; }
        DateTime? CertExpiration { set; }
        string CertIssuedTo { set; get;}
        string CertIssuer { set; }
        bool CanEditProfile { set; }
    }
}
