/*
 * Extends the representation context with an integer coordinate space dimension. The value is
 * parsed from the raw attribute text and appended to the base context description.
 */
using System.ComponentModel;

namespace STEPFileIO
{
    [DisplayName("GEOMETRIC_REPRESENTATION_CONTEXT")]
    public class GeometricRepresentationContext : RepresentationContext
    {
        public int CoordinateSpaceDimension { get; set; }

        public GeometricRepresentationContext()
            : base()
        {
        }

        public GeometricRepresentationContext(string coordinate_space_dimension)
            : this()
        {
            // int.Parse turns "3" into 3 but throws on text such as "3." or an empty string, so
            // construction fails there.
            this.CoordinateSpaceDimension = int.Parse(coordinate_space_dimension);
        }

        /// <summary>
        /// Returns a string descriping this instance
        /// </summary>
        public override string ToString()
        {
            return base.ToString() + string.Format(" coordinate_space_dimension={0}", 
                this.CoordinateSpaceDimension);
        }
    }
}
