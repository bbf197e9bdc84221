/*
 * Stores and reads a parameter value at a target, in one form keyed by target alone and another
 * also keyed by an instance.
 */
namespace EvneZo.Parameters
{
	internal interface IParameterSettingRepository<TParameter>
	{
		void Set(ParameterTarget target, TParameter parameter);
		TParameter Get(ParameterTarget target);
	}

	internal interface IParameterSettingRepository<TParameter, TInstance>
	{
		void Set(ParameterTarget target, TInstance instance, TParameter parameter);
		TParameter Get(ParameterTarget target, TInstance instance);
	}
}
