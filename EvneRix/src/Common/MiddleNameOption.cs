/*
 * Chooses how strictly a certificate's middle names must match a person's: all of them, the
 * initial only, or no check.
 */
namespace EvneRix.Common
{
    /// <summary>
    /// All is set explicitly to 0, so an unset field or default value means the strictest setting.
    /// </summary>
    public enum MiddleNameOption
    {
        /// <summary>
        /// This value requires that the certificate and the person have 
        /// all their middle names match
        /// </summary>
        All = 0,

        /// <summary>
        /// This value requires that  have the same middle name initial,
        /// or that either the person or the certificate has no 
        /// middle name and the other has a middle name initial
        /// </summary>
        Initial,

        /// <summary>
        /// This value does not enforce any compliance rules regarding the certificate's or the 
        /// person's middle name
        /// </summary>
        Ignore
    }
}
