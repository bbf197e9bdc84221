/*
 * Identifies a parameter entity by id and display name. Equality compares ids only.
 */
using Medsphere.LongList;

namespace EvneZo.Parameters
{
    public class ParameterEntity
    {
        public string Id { get; private set; }

        public string Name { get; private set; }

        public ParameterEntity(string id, string name)
        {
            Id = id;
            Name = name;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ParameterEntity);
        }

        public bool Equals(ParameterEntity entity)
        {
            if (entity == null) return false;
            // Names are ignored here, so two entities with the same id and different names are
            // equal.
            return entity.Id == Id;
        }

        public override int GetHashCode()
        {
            return Id != null ? Id.GetHashCode() : 0;
        }
    }
}
