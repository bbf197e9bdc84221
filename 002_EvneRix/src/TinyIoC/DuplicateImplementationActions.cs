namespace TinyIoC
{
    /// <summary>
    /// Defines actions associated with re-registering a type.
    /// </summary>
    enum DuplicateImplementationActions
    {
        /// <summary>
        /// Simply overwrite any previous implementation
        /// </summary>
        RegisterSingle, //Register without name overwrites, so we can only allow single

        /// <summary>
        /// Register the implementation as a multi instance (factory) even if we're registering as singleton
        /// </summary>
        RegisterMultiple, //Not for named types

        /// <summary>
        /// Fail on any duplicate "Register" call (not "Replace")
        /// </summary>
        Fail
    }
}
