/*
 * Compares strings while ignoring case, for use wherever an IComparer<string> is required.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Sorting
{
    sealed class CaseInsensitiveComparer : IComparer<string>
    {
        public int Compare(string a, string b)
        {
            return String.Compare(a, b, true);
        }
    }
}
