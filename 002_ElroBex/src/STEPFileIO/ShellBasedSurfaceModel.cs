using System.Collections.Generic;
using System.ComponentModel;

namespace STEPFileIO
{
    [DisplayName("SHELL_BASED_SURFACE_MODEL")]
    public class ShellBasedSurfaceModel : GeometricRepresentationItem
    {
        public List<EntityRef<StepEntity>> SbsmBoundary { get; set; }

        public ShellBasedSurfaceModel()
            : base()
        {
        }

        public ShellBasedSurfaceModel(string name, string[] sbsm_boundary)
            : base(name)
        {
            SbsmBoundary = new List<EntityRef<StepEntity>>(sbsm_boundary.Length);
            foreach (string s in sbsm_boundary)
            {
                SbsmBoundary.Add(new EntityRef<StepEntity>(s));
            }
        }
    }
}
