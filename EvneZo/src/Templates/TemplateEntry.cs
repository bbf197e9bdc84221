/*
 * Identifies a layout of one target kind by id and name, with its activation and inactivation
 * dates. An entry without an Id counts as new: CreateNew yields new entries and CreateExisting
 * yields saved ones.
 */
using System;

namespace EvneZo.Templates
{
    public class TemplateEntry
    {
        public bool IsNew { get { return string.IsNullOrEmpty(Id); } }

        public string Id { get; private set; }
        public Target Target { get; private set; }
        public string Name { get; private set; }
        public DateTime? ActiveOn { get; set; }
        public DateTime? InactiveOn { get; set; }

        public static TemplateEntry CreateNew(Target target, string name)
        {
            return new TemplateEntry
                       {
                           Target = target,
                           Name = name
                       };
        }

        public static TemplateEntry CreateExisting(string id, Target target, string name)
        {
            return new TemplateEntry
                       {
                           Id = id,
                           Target = target,
                           Name = name
                       };
        }

        private TemplateEntry()
        {
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as TemplateEntry);
        }

        /// <summary>
        /// Equality uses Id and Name only, not Target or the dates. Two new entries with the same
        /// name compare equal, because both ids are null.
        /// </summary>
        public bool Equals(TemplateEntry entry)
        {
            if (entry == null) { return false; }
            return entry.Id == Id && entry.Name == Name;
        }

        /// <summary>
        /// Starts from 0 and XORs in Id and Name only when each is non-empty, so a new entry's hash
        /// depends on its name alone, as its equality does.
        /// </summary>
        public override int GetHashCode()
        {
            int ret = 0;
            if (!string.IsNullOrEmpty(Id))
            {
                ret ^= Id.GetHashCode();
            }

            if(!string.IsNullOrEmpty(Name))
            {
                ret ^= Name.GetHashCode();
            }

            return ret;
        }
    }
}
