/*
 * Holds a typed reference from one STEP entity to another by instance number, parsing it from Part
 * 21 text and printing it back. The reference is resolved later through GetEntity against a
 * dictionary of loaded entities, and T is checked only then.
 */
using System;
using System.Collections.Generic;

namespace STEPFileIO
{
    public struct EntityRef<T>
    {
        public int Ref;
        public bool Derived;

        /// <summary>
        /// Maps "*", null or empty to a derived attribute, "$" to unset, and both "#12" and "12" to
        /// Ref 12; any other text makes Int32.Parse throw.
        /// </summary>
        public EntityRef(string s)
        {
            if (String.IsNullOrEmpty(s) || s == "*")
            {
                Ref = 0;
                Derived = true;
            }
            else if (String.IsNullOrEmpty(s) || s == "$")
            {
                Ref = 0;
                Derived = false;
            }
            else if (s.StartsWith("#"))
            {
                Ref = Int32.Parse(s.Remove(0, 1));
                Derived = false;
            }
            else
            {
                Ref = Int32.Parse(s);
                Derived = false;
            }
        }

        public bool IsDefined
        {
            // A derived reference also has Ref 0, so it counts as not defined.
            get { return this.Ref != 0; }
        }

        public EntityRef(Int32 entref)
        {
            Ref = entref;
            Derived = false;
        }

        /// <summary>
        /// An unknown number yields default(T), which is null for class types, while a found entity
        /// of another type throws.
        /// </summary>
        public T GetEntity(Dictionary<int, object> entities)
        {
            if (!entities.ContainsKey(Ref))
            {
                return default(T);
            }
            object e = entities[Ref];
            if (!(e is T))
            {
                throw new Exception("Type '" + typeof(T).ToString() + "' expected, '" + e.GetType().ToString() + "' found.");
            }
            return (T)e;
        }

        /// <summary>
        /// Reverses the constructor, so "#12" prints back as "#12" and a derived reference as "*".
        /// </summary>
        override public string ToString()
        {
            if (Derived)
            {
                return "*";
            }
            else if(Ref == 0)
            {
                return "$";
            }
            else
            {
                return "#" + Ref.ToString();
            }
        }
    }
}
