/*
 * Holds the fixed value sets for surface sides, SI unit names, SI prefixes, knot types and
 * trimming preferences. Each set lists UNSPECIFIED first, so it has value zero and is what an
 * unassigned field of these types holds.
 */
namespace STEPFileIO
{
    public enum SurfaceSide
    {
        UNSPECIFIED,
        POSITIVE,
        NEGATIVE,
        BOTH
    }

    public enum SIUnitName
    {
        UNSPECIFIED,
        METRE,
        GRAM,
        SECOND,
        AMPERE,
        KELVIN,
        MOLE,
        CANDELA,
        RADIAN,
        STERADIAN,
        HERTZ,
        NEWTON,
        PASCAL,
        JOULE,
        WATT,
        COULOMB,
        VOLT,
        FARAD,
        OHM,
        SIEMENS,
        WEBER,
        TESLA,
        HENRY,
        DEGREE_CELSIUS,
        LUMEN,
        LUX,
        BECQUEREL,
        GRAY,
        SIEVERT
    }

    /// <summary>
    /// After UNSPECIFIED the prefixes run from largest to smallest, so a larger numeric value means
    /// a smaller prefix.
    /// </summary>
    public enum SIPrefix
    {
        UNSPECIFIED, 
        EXA,
        PETA,
        TERA,  
        GIGA,
        MEGA,
        KILO,
        HECTO,
        DECA,
        DECI,
        CENTI,
        MILLI,
        MICRO,
        NANO,
        PICO,
        FEMTO,
        ATTO
    }

    public enum KnotType
    {
        UNSPECIFIED, 
        UNIFORM_KNOTS,
        QUASI_UNIFORM_KNOTS,
        PIECEWISE_BEZIER_KNOTS
    }

    public enum TrimmingPreference
    {
        UNSPECIFIED,
        CARTESIAN,
        PARAMETER
    }
}
