/*
 * Pairs a numeric value with a reference to its unit and prints both after the base entity text;
 * with only the implicit constructor, callers assign both properties.
 */
using System.ComponentModel;

namespace STEPFileIO
{
    [DisplayName("MEASURE_WITH_UNIT")]
    public class MeasureWithUnit : StepEntity
    {
        public double ValueComponent { get; set; }
        public EntityRef<StepUnit> UnitComponent { get; set; }

        /// <summary>
        /// Returns a string descriping this instance
        /// </summary>
        public override string ToString()
        {
            return base.ToString() + string.Format(" value_component={0} unit_component={1}",
                this.ValueComponent,
                this.UnitComponent);
        }
    }
}
