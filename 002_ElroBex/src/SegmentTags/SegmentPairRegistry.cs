/*
 * Adds each given segment to IgnoreRangeChecks, skipping null, a second segment identical to the
 * first, and any XPolySegArc whose absolute sweep is π or more; any exception silently ends the
 * additions.
 */
using System;
using ElroBex.CAD;

namespace SegmentTags
{
    class SegmentPairRegistry : ad.SegmentRegistryBase
    {
        public SegmentPairRegistry(XPolySegment s1, XPolySegment s2)
        {
            try
            {
                if (s1 != null)
                {
                    if (!(s1 is XPolySegArc) || Math.Abs(((XPolySegArc)s1).Sweep) < Math.PI)
                    {
                        IgnoreRangeChecks.Add(s1, null);
                    }
                }
                if ((s1 != s2) && (s2 != null))
                {
                    if (!(s2 is XPolySegArc) || Math.Abs(((XPolySegArc)s2).Sweep) < Math.PI)
                    {
                        IgnoreRangeChecks.Add(s2, null);
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
