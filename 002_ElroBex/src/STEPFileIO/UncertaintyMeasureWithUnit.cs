/*
 * Adds name and description strings to a measure with unit, inheriting its value, unit and
 * ToString.
 */
using System.ComponentModel;

namespace STEPFileIO
{
    [DisplayName("UNCERTAINTY_MEASURE_WITH_UNIT")]
    public class UncertaintyMeasureWithUnit : MeasureWithUnit
    {
        public string Name { get; set; }
        public string Description { get; set; }        
    }
}
