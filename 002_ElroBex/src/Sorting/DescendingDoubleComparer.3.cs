namespace Sorting
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Comparer class to reverse a list.
    /// </summary>
    class DescendingDoubleComparer : IComparer<Double>
    {
        public int Compare( double x, double y )
        {
            // Negating the result puts larger numbers first, for example 3 before 1.
            return -x.CompareTo( y );
        }
    }
}
