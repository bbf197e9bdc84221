/*
 * Contract for the screen that edits one prescriber's profile. A presenter fills in the name,
 * registration numbers, DEA expiry, allowed schedules, certificate details and logical access
 * through write-only setters, so this interface gives no way to read values back from the view.
 * Nullable dates let the presenter pass no date at all.
 */
using System;
using EvneRix.Core;
using EvneRix.Models;

namespace EvneRix.ProfileEdit
{
    interface IProfileEditView : IView
    {
        string ProviderName { set; }
        bool AuthorizedToWriteMedOrders { set; }
        string DEANumber { set; }
        string VANumber { set; }
        DateTime? DEAExpirationDate { set; }
        string DeaXNumber { set; }
        bool ScheduleIINarcotic { set; }
        bool ScheduleIINonNarcotic { set; }
        bool ScheduleIIINarcotic { set; }
        bool ScheduleIIINonNarcotic { set; }
        bool ScheduleIV { set; }
        bool ScheduleV { set; }
        string CertThumbprint { set; }
        string CertSerial { set; }
        string CertCRL { set; }
        DateTime? CertExpiration { set; }
        string CertIssuedTo { set; }
        string CertIssuer { set; }
        LogicalAccess LogicalAccess { set; }
        bool CanEditProfile { set; }
    }
}
