/*
 * Groups an entity, its identifier and a Point3F named Nearest into one result object. The
 * constructor copies the three arguments unchecked into public, writable fields.
 */
using System.Windows.Forms;

using ElroBex.CAD;
using ElroBex.UI;

using ElroBex.Geom;

namespace ElroBex.UI
{
    public class EntityTestResult
    {
        public Entity Entity;
        public EntityIdentifier EntityID;
        public Point3F Nearest;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public EntityTestResult(Entity ent, EntityIdentifier id, Point3F nearest)
        {
            this.Entity = ent;
            this.EntityID = id;
            this.Nearest = nearest;
        }
    }
}
