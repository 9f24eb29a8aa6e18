/*
 * Represents a PRODUCT with identifying text and a list of references to product contexts;
 * ToString prints the three strings, then the contexts joined with commas.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace STEPFileIO
{
    [DisplayName("PRODUCT")]
    public class Product : StepEntity
    {
        public string ID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }

        /// <summary>
        /// Must be assigned before ToString runs, because ToString passes it to string.Join.
        /// </summary>
        public List<EntityRef<ProductContext>> FrameOfReference;

        /// <summary>
        /// Returns a string descriping this instance
        /// </summary>
        public override string ToString()
        {
            return base.ToString() + string.Format(" id={0} name={1} description={2} frame_of_reference={3}",
                this.ID, this.Name, this.Description, string.Join(",", this.FrameOfReference));
        }

    }
}
