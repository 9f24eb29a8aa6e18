/*
 * Orders doubles largest first by negating their ascending comparison.
 */
using System; using System.Collections.Generic; using System.Linq; using System.Text; 
namespace Sorting 
{  
    internal class DescendingDoubleComparer : IComparer<double> 
    { 
        public int Compare(double a, double b) 
        {
		    // NaN sorts last, because CompareTo ranks it below every number.
		    return(-a.CompareTo(b)); 
        } 
    }; 
}
