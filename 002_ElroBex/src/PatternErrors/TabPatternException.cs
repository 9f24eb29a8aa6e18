/*
 * Exception type with no members beyond those of Exception.
 */
using System;

using ElroBex.CAM;
using ElroBex.CAD;
using ElroBex.UI;
using ElroBex.Util;
using ElroBex.Geom;
using System.Windows.Forms;

namespace PatternErrors
{
    class TabPatternException : Exception
    {
    }
}
