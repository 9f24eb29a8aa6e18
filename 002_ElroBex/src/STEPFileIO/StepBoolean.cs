/*
 * Converts STEP boolean and logical text to .NET values, accepting bare letters or the dotted
 * enumeration form in any letter case.
 */
using System;

namespace STEPFileIO
{
    public class StepBoolean
    {
        static public bool Parse(String s)
        {
            if (s.ToUpper() == "T" || s.ToUpper() == ".T.")
            {
                return true;
            }
            else if (s.ToUpper() == "F" || s.ToUpper() == ".F.")
            {
                return false;
            }
            throw new Exception("Unexpected boolean : " + s);
        }

        /// <summary>
        /// A null string and "U" or ".U." both give null, so an unknown value cannot be told apart
        /// from a missing one; anything else throws.
        /// </summary>
        static public bool? ParseLogical(String s)
        {
            if (s == null)
            {
                return null;
            }
            if (s.ToUpper() == "T" || s.ToUpper() == ".T.")
            {
                return true;
            }
            else if (s.ToUpper() == "F" || s.ToUpper() == ".F.")
            {
                return false;
            }
            else if (s.ToUpper() == "U" || s.ToUpper() == ".U.")
            {
                return null;
            }
            throw new Exception("Unexpected logical : " + s);
        }
    }
}
