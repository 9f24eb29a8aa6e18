using System;
using System.Collections.Generic;
namespace ElroBex.Geom
{
    [Serializable]
    public class Point3FArray : List<Point3F>
    {
        public Point3FArray()
        {
        }

        /// <summary>An array of count points, all at the origin, ready to be written by index.</summary>
        public Point3FArray(int count) : base(new Point3F[count])
        {
        }

        /// <summary>An empty array with room for capacity points.</summary>
        public Point3FArray(int capacity, bool reserveOnly) : base(capacity)
        {
        }
    }
}
