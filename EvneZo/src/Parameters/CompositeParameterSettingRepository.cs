/*
 * Routes parameter reads and writes to a sub-repository chosen by instance key, for example one
 * per target. Unknown keys are handled differently by the two operations: writing throws, while
 * reading quietly returns the parameter type's default.
 */
using System.Collections.Generic;

namespace EvneZo.Parameters
{
    internal class CompositeParameterSettingRepository<TParameter, TInstance> : IParameterSettingRepository<TParameter, TInstance>
    {
        private readonly IDictionary<TInstance, IParameterSettingRepository<TParameter>> _subRepos;

        #region IParameterSettingRepository Members

        public void Set(ParameterTarget target, TInstance instance, TParameter parameter)
        {
            IParameterSettingRepository<TParameter> subrepo;
            // Writing to an unmapped instance throws, so the value is never silently dropped.
            if (!_subRepos.TryGetValue(instance, out subrepo))
                throw new System.ArgumentException("Unsupported instance type");
            subrepo.Set(target, parameter);
        }

        public TParameter Get(ParameterTarget target, TInstance instance)
        {
            IParameterSettingRepository<TParameter> subrepo;
            if (!_subRepos.TryGetValue(instance, out subrepo))
                return default(TParameter);
            return subrepo.Get(target);
        }

        #endregion

        internal CompositeParameterSettingRepository(IDictionary<TInstance, IParameterSettingRepository<TParameter>> subRepositories)
        {
            if (subRepositories == null) throw new System.ArgumentNullException("subRepositories");
            _subRepos = subRepositories;
        }
    }
}
