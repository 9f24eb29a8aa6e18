using System.ComponentModel;

namespace STEPFileIO
{
    /// <summary>
    /// A unit kind (LENGTH_UNIT, PLANE_ANGLE_UNIT, ...) of a complex unit instance keeps the
    /// SI_UNIT or CONVERSION_BASED_UNIT part it was merged with in Units.
    /// </summary>
    [DisplayName("NAMED_UNIT")]
    public class NamedUnit : StepUnit
    {
        public EntityRef<DimensionalExponents> Dimensions { get; set; }
        public NamedUnit Units { get; set; }

        public NamedUnit()
            : base()
        {
        }

        private bool IsUnitKind
        {
            get { return !(this is SIUnit) && !(this is ConversionBasedUnit); }
        }

        private static bool IsUnitDefinition(StepEntity src)
        {
            return src is SIUnit || src is ConversionBasedUnit;
        }

        public override bool CanMerge(StepEntity src)
        {
            if (IsUnitKind && IsUnitDefinition(src))
                return true;
            return base.CanMerge(src);
        }

        public override void Merge(StepEntity src)
        {
            if (IsUnitKind && IsUnitDefinition(src))
            {
                Units = src as NamedUnit;
                return;
            }
            base.Merge(src);
        }
    }
}
