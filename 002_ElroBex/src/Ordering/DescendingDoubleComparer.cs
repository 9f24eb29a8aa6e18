/*
 * Sorts doubles largest first by negating CompareTo, so NaN comes last.
 */
using System;
using System.Collections.Generic;

namespace Ordering
{
	internal class DescendingDoubleComparer : IComparer<double>
	{

		public int Compare(double a, double b)
		{
			return -a.CompareTo(b);
		}
	}
}
