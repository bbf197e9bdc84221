/*
 * Bundles a prescriber profile with its change records and with both the current and the previous
 * facility access entries.
 */
namespace EvneRix.Models
{
    using System.Collections.Generic;

    internal class ProviderProfileWithPendingChanges
    {
        public ProviderProfile Profile { get; set; }
        public List<DataEntry> Modifications { get; set; }
        public LogicalAccess LogicalAccess { get; set; }
        public LogicalAccess PreviousLogicalAccess { get; set; }
    }
}
