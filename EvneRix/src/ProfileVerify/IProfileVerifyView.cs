/*
 * Contract for the screen that reviews a prescriber's pending profile. A presenter pushes the same
 * credential fields as the edit screen, plus the previous logical access beside the current one
 * and an audit list of DataEntry rows, and can then call LockEditControls. Certificate expiry
 * arrives here as a preformatted string, not a date.
 */
using System;
using System.Collections.Generic;
using EvneRix.Core;
using EvneRix.Models;

namespace EvneRix.ProfileVerify
{
    interface IProfileVerifyView : IView
    {
        string ProviderName { set; }
        bool AuthorizedToWriteMedOrders { set; }
        string DEANumber { set; }
        string VANumber { set; }
        string CertThumbprint { set; }
        string CertSerial { set; }
        string CertExpiration { set; }
        /// <summary>
        /// This is the only readable member, so the presenter can read back the certificate subject
        /// that the view shows.
        /// </summary>
        string CertIssuedTo { set; get;}
        string CertIssuer { set; }
        DateTime? DEAExpirationDate { set; }
        string DeaXNumber { set; }
        bool ScheduleIINarcotic { set; }
        bool ScheduleIINonNarcotic { set; }
        bool ScheduleIIINarcotic { set; }
        bool ScheduleIIINonNarcotic { set; }
        bool ScheduleIV { set; }
        bool ScheduleV { set; }
        LogicalAccess LogicalAccess { set; }
        LogicalAccess PreviousLogicalAccess { set; }
        List<DataEntry> Audit { set; }
        void LockEditControls();
    }
}
