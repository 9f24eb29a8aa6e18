/*
 * Orders doubles largest first by negating the default ascending comparison.
 */
using System;
using System.Collections.Generic;

namespace Sorting
{
	internal class DescendingDoubleComparer : IComparer<double>
	{
		public int Compare(double x, double y)
		{
			// For example, 1.CompareTo(2) is -1, so Compare(1, 2) returns 1 and 2 sorts first.
			return -x.CompareTo(y);
		}
	}
}
