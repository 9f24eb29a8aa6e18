using System.ComponentModel;

namespace STEPFileIO
{
    [DisplayName("CONVERSION_BASED_UNIT")]
    public class ConversionBasedUnit : NamedUnit
    {
        public string Name { get; set; }
        public EntityRef<MeasureWithUnit> ConversionFactor { get; set; }
    }
}
