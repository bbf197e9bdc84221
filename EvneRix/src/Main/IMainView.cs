/*
 * Main view contract whose write-only properties let a presenter push the pending verifications
 * list and an active flag.
 */
using EvneRix.Core;
using EvneRix.Models;
using System.Collections.Generic;

namespace EvneRix.Main
{
    interface IMainView : IView
    {
        List<PendingVerifications> PendingVerifications { set; }
        bool Active { set; }
    }
}
