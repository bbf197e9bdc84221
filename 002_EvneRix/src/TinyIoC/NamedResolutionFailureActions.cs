namespace TinyIoC
{
    /// <summary>
    /// Behaviour for resolving named types
    /// </summary>
    enum NamedResolutionFailureActions
    {
        /// <summary>
        /// Attempt to resolve the unregistered type
        /// </summary>
        AttemptUnnamedResolution,

        /// <summary>
        /// Fail resolution
        /// </summary>
        Fail,
    }
}
