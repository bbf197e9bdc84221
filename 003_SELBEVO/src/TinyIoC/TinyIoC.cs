/*
 * Option enums for the container that set how to treat duplicate registrations, failed named
 * lookups and types that were never registered.
 */
using System.Linq.Expressions;


namespace TinyIoC
{
    internal enum DuplicateImplementationActions
    {
        RegisterSingle,
        RegisterMultiple,
        Fail
    }
    
    internal enum NamedResolutionFailureActions
    {
        AttemptUnnamedResolution,
        Fail
    }
    
    internal enum UnregisteredResolutionActions
    {
        AttemptResolve,
        Fail,
        GenericsOnly
    }
}
