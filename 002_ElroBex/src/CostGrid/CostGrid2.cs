/*
 * Keeps the lowest z seen at each (x, y) point and reports it capped by Stock. RecordMinimum
 * stores a point's first z and lowers it only when a smaller one arrives; GetMinimum returns Stock
 * for points never recorded.
 */
using System;
using System.Collections.Generic;

namespace CostGrid
{
    class CostGrid2
    {
        public CostGrid2( double stock )
        {
            minimums = new Dictionary<PointKey, double>();
            Stock = stock;
        }

        public void RecordMinimum(double x, double y, double z)
        {
            PointKey key = new PointKey(x, y);
            if (this.minimums.ContainsKey(key))
            {
                double current = minimums[key];
                // Equal or larger z is ignored, so the result doesn't depend on recording order.
                if (z < current)
                {
                    minimums[key] = z;
                }
            }
            else
            {
                this.minimums.Add(key, z);
            }
        }

        public double GetMinimum(double x, double y)
        {
            PointKey pt = new PointKey(x, y);
            if (!this.minimums.ContainsKey(pt))
            {
                return Stock;
            }
            else
            {
                return Math.Min(this.Stock, minimums[pt]);
            }
        }

        private Dictionary<PointKey, double> minimums;

        public double Stock = Double.NaN;

        private struct PointKey
        {
            public PointKey( double x, double y )
            {
                // Scaling by a million and truncating toward zero merges nearby points: 1.0000004
                // and 1.0000001 both become 1000000.
                this.x = (long)( x * 1e6 );
                this.y = (long)( y * 1e6 );
            }

            private long x;
            private long y;
        }
    }
};
