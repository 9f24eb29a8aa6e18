using System.ComponentModel;

namespace STEPFileIO
{
    [DisplayName("DIMENSIONAL_EXPONENTS")]
    public class DimensionalExponents : StepEntity
    {
    }
}
