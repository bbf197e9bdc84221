/*
 * A printer identified by path and name and compared by value on both. Default is the printer
 * whose path and name are both null. The hash XORs the hashes of whichever of the two strings are
 * non-empty, so equal printers always hash alike.
 */
using System;

namespace EvneZo.Printing
{
    public struct Printer
    {
        public Printer(string path, string name) : this()
        {
            Path = path;
            Name = name;
        }

        public string Path { get; set; }

        public string Name { get; set; }

        public static Printer Default
        {
            get
            {
                return new Printer();
            }
        }

        #region Overrides of ValueType

        public override bool Equals(object obj)
        {
            // A null argument or any other type returns false. Otherwise the typed overload below
            // decides.
            if (!(obj is Printer))
                return false;

            return Equals((Printer)obj);
        }

        public bool Equals(Printer printer)
        {
            // Both strings must match exactly: Printer("12", "Lab") equals Printer("12", "Lab")
            // but not Printer("12", "lab").
            return printer.Path == Path && printer.Name == Name;
        }

        public override int GetHashCode()
        {
            var hash = 0;
            if(!String.IsNullOrEmpty(Name))
                hash ^= Name.GetHashCode();
            if(!String.IsNullOrEmpty(Path))
                hash ^= Path.GetHashCode();

            return hash;
        }

        #endregion
    }
}
