/*
 * Declares an audit log that records an event by its identifier.
 */
namespace SELBEVO.Common
{
    interface IAuditLog
    {
        void Audit(string logId);
    }
}
