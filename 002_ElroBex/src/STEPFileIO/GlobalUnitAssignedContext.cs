/*
 * Represents a context that assigns global units, holding one typed unit reference per raw string
 * and listing them after the base context description.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace STEPFileIO
{
    [DisplayName("GLOBAL_UNIT_ASSIGNED_CONTEXT")]
    public class GlobalUnitAssignedContext : RepresentationContext
    {

        public List<EntityRef<StepUnit>> Units { get; set; }

        public GlobalUnitAssignedContext()
            : base()
        {
        }

        public GlobalUnitAssignedContext(string[] units)
            : this()
        {
            // References keep input order, and an empty array gives an empty list, so ToString
            // prints "units=()".
            this.Units = new List<EntityRef<StepUnit>>(units.Length);
            foreach (string s in units)
                this.Units.Add(new EntityRef<StepUnit>(s));
        }

        /// <summary>
        /// Returns a string descriping this instance
        /// </summary>
        public override string ToString()
        {
            return base.ToString() + string.Format(" units=({0})",
                string.Join(",", this.Units));
        }
    }
}
