/*
 * Attribute holding a Name and a Number string, readable from properties through
 * Util.GetPropertyAttribute.
 */
using System;

namespace EvneRix.Common
{
    class FilemanAttribute : Attribute
    {
        internal FilemanAttribute(string name, string number)
        {
            Name = name;
            Number = number;
        }

        public string Number { get; set; }
        public string Name { get; set; }

    }
}
