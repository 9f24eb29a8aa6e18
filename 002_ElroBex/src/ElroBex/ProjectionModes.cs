/*
 * Enumerates the isometric and perspective projection choices, displayed through a translating
 * enum type converter.
 */
using ElroBex.CAD;
using ElroBex.Geom;
using ElroBex.Util;
using ElroBex.UI;

namespace ElroBex
{
    [global::System.ComponentModel.TypeConverter(typeof(EnumWithAttributeTranslateTypeConverter))]
    public enum ProjectionModes
    {
        Isometric,
        Perspective
    }
}
