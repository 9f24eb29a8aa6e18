using System;
using System.Collections.Generic;
using System.Linq;

namespace ElroBex.CAM
{
    class StockModel
    {
        /// <summary>
        /// Grid key: a coordinate pair scaled by one million and truncated toward zero, so points
        /// closer than that step share one dictionary entry.
        /// </summary>
        struct _intXY
        {
            long X;
            long Y;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public _intXY(double x, double y)
            {
                // Example: x = 1.2345678 gives X = 1234567; any x from 1.234567 up to just under
                // 1.234568 maps to the same key.
                X = (long)(x * 1000000);
                Y = (long)(y * 1000000);
            }
        }

        /// <summary>
        /// Holds the lowest z recorded for each key.
        /// </summary>
        Dictionary<_intXY, double> Locations;
        public double DefaultStockHeight = Double.NaN;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public StockModel(double stock)
        {
            Locations = new Dictionary<_intXY, double>();
            DefaultStockHeight = stock;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddPoint(double x, double y, double z)
        {
            _intXY t = new _intXY(x, y);
            if (Locations.ContainsKey(t))
            {
                double cH = Locations[t];
                // Only a lower z replaces the stored height, so repeated points keep the deepest
                // value.
                if (z < cH)
                    Locations[t] = z;
            }
            else
            {
                Locations.Add(t, z);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public double GetStockHeight(double x, double y)
        {
            _intXY t = new _intXY(x, y);
            if (!Locations.ContainsKey(t))
                return DefaultStockHeight;
            // A recorded height above the default is capped to the default.
            return Math.Min(DefaultStockHeight, Locations[t]);
        }
    }
}
