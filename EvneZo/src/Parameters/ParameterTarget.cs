/*
 * Describes where a parameter setting applies: a level alone, or a level plus one specific entity.
 * Instances come only from the two factory methods or the implicit conversion from a level, so a
 * bare ParameterLevel can be passed wherever a target is expected.
 */
namespace EvneZo.Parameters
{
    public class ParameterTarget
    {
        public ParameterLevel Level { get; private set; }

        public ParameterEntity Entity { get; private set; }

        public static ParameterTarget Create(ParameterLevel level)
        {
            return new ParameterTarget
            {
                Level = level
            };
        }

        public static ParameterTarget CreateWithEntity(ParameterLevel level, ParameterEntity entity)
        {
            return new ParameterTarget
            {
                Level = level,
                Entity = entity
            };
        }

        private ParameterTarget() { }

        public static implicit operator ParameterTarget(ParameterLevel level)
        {
            return Create(level);
        }
    }
}
