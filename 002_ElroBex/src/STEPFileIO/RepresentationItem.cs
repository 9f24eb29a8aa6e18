/*
 * Declares the STEP entities that point directions, vectors, vertices and placements are read
 * into, plus a transformation entity. Each class carries its STEP name in a DisplayName attribute
 * and holds links to other entities as EntityRef values parsed from text in its constructor. Each
 * ToString extends its base class's text with its own fields. Placements form a chain: Placement
 * adds a location, and Axis1Placement and Axis2Placement3d add axis directions on top of it. Their
 * text therefore ends with location, then axis, then any ref_direction.
 */
using System;
using System.ComponentModel;

namespace STEPFileIO
{
    [DisplayName("REPRESENTATION_ITEM")]
    public class RepresentationItem : StepEntity
    {
        string name;
        public string Name { get { return name; } set { name = value; } }

        public RepresentationItem()
        { 
        }

        public RepresentationItem(string name)
        {
            Name = name;
        }

        override public string ToString()
        {
            // Gives text like "DIRECTION: name='d1'", and subclasses append their own fields after
            // it.
            return string.Format("{0}: name='{1}'", TypeName, Name);
        }
    }

    [DisplayName("DIRECTION")]
    public class Direction : GeometricRepresentationItem
    {
        double[] directionRatios;
        public double[] DirectionRatios { get { return directionRatios; } set { directionRatios = value; } }

        /// <summary>
        /// Even the empty constructor allocates three ratios, all zero, so ToString can always
        /// index them.
        /// </summary>
        public Direction()
            : this(string.Empty, 0.0, 0.0, 0.0)
        {
        }

        public Direction(string name, double x, double y, double z)
            : base(name)
        {
            this.DirectionRatios = new double[] { x, y, z };
        }

        /// <summary>
        /// Only a length of three is accepted. The array itself is stored, not a copy, so later
        /// changes by the caller show through.
        /// </summary>
        public Direction(string name, double[] p)
            : base(name)
        {
            if (p.Length != 3)
            {
                throw new Exception("Direction must have 3 coordinates");
            }
            this.DirectionRatios = p;
        }

        override public string ToString()
        {
            return base.ToString() + string.Format(" direction=({0},{1},{2})", 
                this.DirectionRatios[0],
                this.DirectionRatios[1],
                this.DirectionRatios[2]);
        }
    }

    [DisplayName("VECTOR")]
    public class Vector : GeometricRepresentationItem
    {
        EntityRef<Direction> orientation;
        double magnitude;

        public EntityRef<Direction> Orientation { 
            get { return orientation; } 
            set { orientation = value; } }
        public double Magnitude { get { return magnitude; } set { magnitude = value; } }

        public Vector()
        { }

        public Vector(string name)
            :base(name)
        { }
        /// <summary>
        /// The orientation is a reference to a DIRECTION entity, not inline ratios; the magnitude
        /// goes through double.Parse with the current culture.
        /// </summary>
        public Vector(string name, string orientation, string magnitude)
            : base(name)
        {
            Orientation = new EntityRef<Direction>(orientation);
            Magnitude = double.Parse(magnitude);
        }

        override public string ToString()
        {
            return base.ToString() + string.Format(" orientation={0} magnitude={1}",
                Orientation,
                Magnitude);
        }
    }

    [DisplayName("VERTEX_POINT")]
    public class VertexPoint : Vertex
    {
        /// <summary>
        /// The vertex position is held only as a reference, resolved later through
        /// EntityRef.GetEntity.
        /// </summary>
        EntityRef<Point> vertexGeometry;
        public EntityRef<Point> VertexGeometry { get { return vertexGeometry; } set { vertexGeometry = value; } }

        public VertexPoint()
        { }
        public VertexPoint(string name)
            : base(name)
        { }
        public VertexPoint(string name, string p)
            : base(name)
        {
            VertexGeometry = new EntityRef<Point>(p);
        }

        override public string ToString()
        {
            return base.ToString() + string.Format(" vertex_geometry={0}", this.VertexGeometry);
        }
    }


    [DisplayName("PLACEMENT")]
    public class Placement : GeometricRepresentationItem
    {
        EntityRef<CartesianPoint> location;
        public EntityRef<CartesianPoint> Location { get { return location; } set { location = value; } }
        public Placement()
        { }
        public Placement(string name)
            : base(name)
        { }

        /// <summary>
        /// Subclasses pass their location text through here, so every placement parses it the same
        /// way.
        /// </summary>
        public Placement(string name, string location)
            : base(name)
        {
            Location = new EntityRef<CartesianPoint>(location);
        }

        override public string ToString()
        {
            return base.ToString() + string.Format(" location={0}", Location);
        }
    }

    [DisplayName("AXIS1_PLACEMENT")]
    public class Axis1Placement : Placement
    {
        EntityRef<Direction> axis;
        public EntityRef<Direction> Axis { get { return axis; } set { axis = value; } }

        public Axis1Placement()
        { }
        public Axis1Placement(string name)
            : base(name)
        { }

        public Axis1Placement(string name, string location, string axis)
            : base(name, location)
        {
            Axis = new EntityRef<Direction>(axis);
        }

        override public string ToString()
        {
            return base.ToString() + string.Format(" axis={0}", Axis);
        }
    }

    [DisplayName("AXIS2_PLACEMENT_3D")]
    public class Axis2Placement3d : Placement
    {
        EntityRef<Direction> axis;
        public EntityRef<Direction> Axis { get { return axis; } set { axis = value; } }

        EntityRef<Direction> refDirection;
        public EntityRef<Direction> RefDirection { get { return refDirection; } set { refDirection = value; } }
        public Axis2Placement3d()
        { }
        public Axis2Placement3d(string name)
            : base(name)
        { }

        /// <summary>
        /// Axis and ref_direction are parsed independently, so either may be "$" for unset or "*"
        /// for derived.
        /// </summary>
        public Axis2Placement3d(string name, string location, string axis, string refdirection)
            : base(name, location)
        {
            Axis = new EntityRef<Direction>(axis);
            RefDirection = new EntityRef<Direction>(refdirection);
        }

        override public string ToString()
        {
            return base.ToString() + string.Format(" axis={0} ref_direction={1}", Axis, RefDirection);
        }
    }


	/// <summary>
	/// Unlike the classes above, this derives directly from StepEntity. It therefore keeps its own
	/// name and description and has no text constructor, so its fields are set only through the
	/// properties.
	/// </summary>
	[DisplayName("ITEM_DEFINED_TRANSFORMATION")]
	public class ItemDefinedTransformation : StepEntity
	{
		string name;
		public string Name { get { return name; } set { name = value; } }

		string description;
		public string Description { get { return description; } set { description = value; } }

		EntityRef<RepresentationItem> transformItem1;
		public EntityRef<RepresentationItem> TransformItem1 { get { return transformItem1; } set { transformItem1 = value; } }

		EntityRef<RepresentationItem> transformItem2;
		public EntityRef<RepresentationItem> TransformItem2 { get { return transformItem2; } set { transformItem2 = value; } }

		override public string ToString()
		{
			// base.ToString() here is StepEntity's and gives only the type name, for example
			// "ITEM_DEFINED_TRANSFORMATION name=t description=d transform_item_1=#3
			// transform_item_2=#4".
			return base.ToString() + string.Format(" name={0} description={1} transform_item_1={2} transform_item_2={3}",
				Name,
				Description,
				TransformItem1,
				TransformItem2);
		}
	}
}
