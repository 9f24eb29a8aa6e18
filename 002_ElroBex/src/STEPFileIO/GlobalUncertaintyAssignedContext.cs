/*
 * Represents a context that carries global uncertainty measures. The constructor turns each raw
 * reference string into a typed reference to an uncertainty measure, and ToString lists them after
 * the base context text.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace STEPFileIO
{
    [DisplayName("GLOBAL_UNCERTAINTY_ASSIGNED_CONTEXT")]
    public class GlobalUncertaintyAssignedContext : RepresentationContext
    {

        public List<EntityRef<UncertaintyMeasureWithUnit>> Uncertainty { get; set; }

        public GlobalUncertaintyAssignedContext()
            : base()
        {
        }

        /// <summary>
        /// Chains to the parameterless constructor, so the base context gets no identifier or type;
        /// only the uncertainty list is filled.
        /// </summary>
        public GlobalUncertaintyAssignedContext(string[] uncertainty)
            : this()
        {
            this.Uncertainty = new List<EntityRef<UncertaintyMeasureWithUnit>>(uncertainty.Length);
            foreach (string s in uncertainty)
                this.Uncertainty.Add(new EntityRef<UncertaintyMeasureWithUnit>(s));
        }

        /// <summary>
        /// Returns a string descriping this instance
        /// </summary>
        public override string ToString()
        {
            return base.ToString() + string.Format(" uncertainty=({0})",
                string.Join(",", this.Uncertainty));
        }
    }
}
