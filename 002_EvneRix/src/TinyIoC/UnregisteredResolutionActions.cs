namespace TinyIoC
{
    /// <summary>
    /// Behaviour to use for unregistered types
    /// </summary>
    enum UnregisteredResolutionActions
    {
        /// <summary>
        /// Attempt to resolve type, even if the type isn't registered.
        /// Registered types/options will always take precedence.
        /// </summary>
        AttemptResolve,

        /// <summary>
        /// Throw an exception
        /// </summary>
        Fail,

        /// <summary>
        /// Only attempt to resolve unregistered if the type is a concrete generic
        /// </summary>
        GenericsOnly
    }
}
