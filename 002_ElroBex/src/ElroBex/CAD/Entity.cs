using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ElroBex.Geom;
using ElroBex.UI;

namespace ElroBex.CAD
{
	/// <summary>
	/// Base of every drawing entity. Each entity owns its own Transform instance; Clone and the
	/// copy constructors copy it, never share it. Entities keep reference equality.
	/// </summary>
	[Serializable]
	public abstract class Entity
	{
		private int _ID;
		private string _Name;
		private string _Tag;
		private Matrix4x4F _Transform = Matrix4x4F.Identity;
		[NonSerialized]
		private object _Parent;

		protected Entity()
		{
		}

		/// <summary>
		/// Copies name, tag and transform; the copy has no ID and no parent yet.
		/// </summary>
		protected Entity(Entity src)
		{
			_Name = src._Name;
			_Tag = src._Tag;
			_Transform = new Matrix4x4F(src._Transform);
		}

		#region Properties
		/// <summary>
		/// Unique within a file; 0 means not yet set.
		/// </summary>
		[Category("Entity"), ReadOnly(true)]
		public int ID
		{
			get { return _ID; }
			set { _ID = value; }
		}

		[Category("Entity")]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}

		[Category("Entity")]
		public string Tag
		{
			get { return _Tag; }
			set { _Tag = value; }
		}

		/// <summary>
		/// The owning Layer, or an item index while shape operations work on the entity.
		/// </summary>
		[Browsable(false), XmlIgnore]
		public object Parent
		{
			get { return _Parent; }
			set { _Parent = value; }
		}

		[Browsable(false)]
		public Matrix4x4F Transform
		{
			get { return _Transform; }
			set { _Transform = value ?? Matrix4x4F.Identity; }
		}
		#endregion

		#region Methods
		public abstract Entity Clone();

		/// <summary>
		/// Bakes Transform into the coordinates; the caller resets Transform when this returns true.
		/// </summary>
		public bool ApplyTransformation()
		{
			return ApplyTransformation(_Transform);
		}

		public abstract bool ApplyTransformation(Matrix4x4F m);

		public void GetExtrema(ref Point3F min, ref Point3F max)
		{
			GetExtrema(ref min, ref max, true);
		}

		/// <summary>
		/// Widens min/max (Point3F.Undefined to start) by the entity's extent.
		/// </summary>
		public abstract void GetExtrema(ref Point3F min, ref Point3F max, bool apply_transformation);

		/// <summary>
		/// Draws the entity through d3d in its colour and width; the caller sets the transforms
		/// (the entity's own Transform included), the entity draws its plain coordinates.
		/// </summary>
		public virtual void Paint(Display3D d3d)
		{
		}

		/// <summary>
		/// Call after the points were edited directly: the owning layer reports the change.
		/// </summary>
		public virtual void Update()
		{
			if (_Parent is Layer)
			{
				((Layer)_Parent).Update();
			}
		}
		#endregion

		#region Helpers
		internal static void ExtendExtrema(ref Point3F min, ref Point3F max, Point3F p)
		{
			if (p.IsUndefined)
			{
				return;
			}
			if (min.IsUndefined || max.IsUndefined)
			{
				min = p;
				max = p;
				return;
			}
			min = new Point3F(Math.Min(min.X, p.X), Math.Min(min.Y, p.Y), Math.Min(min.Z, p.Z));
			max = new Point3F(Math.Max(max.X, p.X), Math.Max(max.Y, p.Y), Math.Max(max.Z, p.Z));
		}

		internal static void ExtendExtrema(ref Point3F min, ref Point3F max, System.Collections.Generic.IEnumerable<Point3F> points, Matrix4x4F m)
		{
			foreach (Point3F p in points)
			{
				ExtendExtrema(ref min, ref max, m == null ? p : p * m);
			}
		}

		/// <summary>
		/// True when the matrix mirrors the XY plane, which turns arc directions round.
		/// </summary>
		internal static bool IsMirroring(Matrix4x4F m)
		{
			Point3F o = new Point3F(0, 0, 0) * m;
			Point3F x = new Point3F(1, 0, 0) * m;
			Point3F y = new Point3F(0, 1, 0) * m;
			return (x.X - o.X) * (y.Y - o.Y) - (x.Y - o.Y) * (y.X - o.X) < 0.0;
		}
		#endregion
	}
}
