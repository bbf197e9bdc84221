/*
 * Records one audit event, given its id and any number of string parameters.
 */
namespace EvneRix.Services
{
    interface IAuditLog
    {
        void Audit(string logId, params string[] parameters);
    }
}
