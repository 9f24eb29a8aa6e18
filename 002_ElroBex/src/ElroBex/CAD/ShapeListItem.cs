/*
 * Pairs a polyline or region shape with an EntityIdentifier, a nested-shape flag and a free Tag.
 * The integer constructors build the identifier with -1 as its third value, and 0 as subitem when
 * none is given. Only polylines can take a prebuilt identifier.
 */
using System.Runtime.CompilerServices;

namespace ElroBex.CAD
{
    public class ShapeListItem
    {
        public EntityIdentifier EntityID;

        public Entity Shape;

        /// <summary>
        /// No constructor sets this, so it starts false.
        /// </summary>
        public bool HasNestedShape;

        /// <summary>
        /// Left null by every constructor.
        /// </summary>
        public object Tag;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ShapeListItem(int id, Polyline poly)
        {
            // Example: id 7 gives EntityIdentifier(7, 0, -1).
            this.EntityID = new EntityIdentifier(id, 0, -1);
            this.Shape = poly;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ShapeListItem(int id, int subitem, Polyline poly)
        {
            this.EntityID = new EntityIdentifier(id, subitem, -1);
            this.Shape = poly;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ShapeListItem(EntityIdentifier id, Polyline poly)
        {
            // Stored as passed, with no defaults applied.
            this.EntityID = id;
            this.Shape = poly;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ShapeListItem(int id, Region reg)
        {
            this.EntityID = new EntityIdentifier(id, 0, -1);
            this.Shape = reg;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ShapeListItem(int id, int subitem, Region reg)
        {
            this.EntityID = new EntityIdentifier(id, subitem, -1);
            this.Shape = reg;
        }
    }
}
