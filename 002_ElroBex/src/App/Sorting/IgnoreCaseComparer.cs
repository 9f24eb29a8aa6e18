namespace App.Sorting
{
    /// <summary>
    /// Compares strings without regard to case.
    /// </summary>
    internal class IgnoreCaseComparer : System.Collections.Generic.IComparer<string>
    {
        public IgnoreCaseComparer()
        {

        }
        /// <summary>
        /// Compares two strings, ignoring case.
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public int Compare(string a,string b)
        {
            // Uses the current culture's rules, so order can vary by culture; null sorts before
            // any string.
            return string.Compare(a,b,true);
        }
    }
}
