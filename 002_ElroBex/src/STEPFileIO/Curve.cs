/*
 * Defines the curve entities LINE, CONIC and CIRCLE, each tied to its STEP type name by a
 * DisplayName attribute. Their string constructors turn raw parameter text into EntityRef handles
 * or numbers. Each ToString appends its own fields to the text its base class builds, so a CIRCLE
 * prints the Curve part, then position, then radius.
 */
using System.ComponentModel;

namespace STEPFileIO
{
    [DisplayName("LINE")]
    public class Line : Curve
    {
        EntityRef<CartesianPoint> pnt;
        EntityRef<Vector> dir;
        public EntityRef<CartesianPoint> Pnt { get { return pnt; } set { pnt = value; } }
        public EntityRef<Vector> Dir { get { return dir; } set { dir = value; } }

        public Line()
        { }
        public Line(string name)
            :base(name)        
        { }
        /// <summary>
        /// References arrive as text such as "#7" and EntityRef parses them, so a malformed
        /// reference throws here.
        /// </summary>
        public Line(string name, string pnt, string dir)
            : base(name)
        {
            Pnt = new EntityRef<CartesianPoint>(pnt);
            Dir = new EntityRef<Vector>(dir);
        }

        override public string ToString()
        {
            return base.ToString() + string.Format(" pnt={0} dir={1}", this.Pnt, this.Dir);
        }
    }

    [DisplayName("CONIC")]
    public class Conic : Curve
    {
        EntityRef<Axis2Placement3d> position;
        public EntityRef<Axis2Placement3d> Position { get { return position; } set { position = value; } }

        public Conic()
        { }
        public Conic(string name)
            : base(name)
        { }
        /// <summary>
        /// Only the placement is kept here; Circle adds its size on top of this.
        /// </summary>
        public Conic(string name, string position)
            : base(name)
        {
            Position = new EntityRef<Axis2Placement3d>(position);
        }

        override public string ToString()
        {
            return base.ToString() + string.Format(" position={0}", Position);
        }
    }

    [DisplayName("CIRCLE")]
    public class Circle : Conic
    {
        double radius;
        public double Radius { get { return radius; } set { radius = value; } }

        public Circle()
        { }
        public Circle(string name)
            : base(name)
        { }
        /// <summary>
        /// The base constructor sets Position before Radius is parsed, and double.Parse reads the
        /// text using the current culture's number format.
        /// </summary>
        public Circle(string name, string position, string radius)
            : base(name, position)
        {
            Radius = double.Parse(radius);
        }

        override public string ToString()
        {
            return base.ToString() + string.Format(" radius={0}", Radius);
        }
    }
}
