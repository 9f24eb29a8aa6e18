using ElroBex.CAD;
using System.Collections.Generic;

namespace ElroBex.CAM
{
    /// <summary>
    /// Collects the patterns that were applied; the list grows by one entry per tab that produced a
    /// usable pattern.
    /// </summary>
    internal class _TabPatternList<T> : List<T>, _ITabIntersectionPattern
        where T : _TabIntersectionPattern, new()
    {
        public _TabPatternList(
            List<HoldingTab> tabs,
            Polyline toolpath,
            double tab_width,
            double tab_length,
            double tool_diameter)
        {
            // The tab list and toolpath are held by reference, so tabs and the polyline are
            // changed in place by BuildAndApplyPattern.
            _tabs = tabs;
            _toolpath = toolpath;
            _tab_width = tab_width;
            _tab_length = tab_length;
            _tool_diameter = tool_diameter;
        }

        /// <summary>
        /// Builds the intersection pattern of the generic type for
        /// each tab.
        /// </summary>
        public void BuildAndApplyPattern(
            double bottomz,
            double height,
            bool invert_normal)
        {
            // Loop through each tab
            for (int i = 0; i < _tabs.Count; i++)
            {
                // Get the tab
                HoldingTab t = _tabs[i];

                // Adjust tab intersection properties
                t.NormalInverted = invert_normal;

                // Build intersection pattern
                T p = new T();
                // Each tab gets a fresh pattern instance, which the new() constraint allows, so no
                // state carries over between tabs.
                p.BuildPattern(
                    t,
                    _toolpath,
                    _tab_width,
                    _tab_length,
                    _tool_diameter);

                // Only patterns with at least two points are kept and applied; an empty or
                // single-point result leaves the tab out of the list and its Broken flag
                // untouched.
                if (p.Count > 1)
                {
                    // Add pattern to list
                    Add(p);

                    // Apply to toolpath
                    p.ApplyToToolpath(
                        _toolpath,
                        bottomz,
                        height);

                    // Cleared only after the pattern has been applied, so a tab whose pattern was
                    // skipped keeps whatever Broken value it had before.
                    t.Broken = false;
                }
            }
        }

        /// <summary>
        /// The list of tabs associated with this list of
        /// intersection patterns.
        /// </summary>
        private List<HoldingTab> _tabs;

        /// <summary>
        /// The toolpath this list of intersections patterns
        /// applies to.
        /// </summary>
        private Polyline _toolpath;

        /// <summary>
        /// Tab width
        /// </summary>
        private double _tab_width;

        /// <summary>
        /// Tab length
        /// </summary>
        private double _tab_length;

        /// <summary>
        /// Tool diameter
        /// </summary>
        private double _tool_diameter;
    }
}
