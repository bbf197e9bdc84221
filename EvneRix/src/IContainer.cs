/*
 * Resolves an instance either by generic type or by a runtime Type.
 */
using System;

namespace EvneRix
{
    internal interface IContainer
    {
        T Resolve<T>() where T : class;
        object Resolve(Type type);
    }
}
