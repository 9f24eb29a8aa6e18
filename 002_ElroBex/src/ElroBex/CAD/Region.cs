using System;
using System.ComponentModel;
using ElroBex.Geom;

namespace ElroBex.CAD
{
	/// <summary>
	/// A closed outer curve with closed holes inside it.
	/// </summary>
	[Serializable]
	public class Region : Entity
	{
		private Polyline _OuterCurve;
		private Polyline[] _HoleCurves = new Polyline[0];

		public Region()
		{
		}

		public Region(Polyline outer)
		{
			_OuterCurve = outer;
		}

		public Region(Region src) : base(src)
		{
			if (src._OuterCurve != null)
			{
				_OuterCurve = new Polyline(src._OuterCurve);
			}
			_HoleCurves = new Polyline[src._HoleCurves.Length];
			for (int i = 0; i < _HoleCurves.Length; i++)
			{
				_HoleCurves[i] = new Polyline(src._HoleCurves[i]);
			}
		}

		#region Properties
		[Category("Region")]
		public Polyline OuterCurve
		{
			get { return _OuterCurve; }
			set { _OuterCurve = value; }
		}

		/// <summary>
		/// Never null; empty when the region has no holes.
		/// </summary>
		[Category("Region")]
		public Polyline[] HoleCurves
		{
			get { return _HoleCurves; }
			set { _HoleCurves = value ?? new Polyline[0]; }
		}
		#endregion

		#region Methods
		/// <summary>
		/// The outer curve and the holes, each through its own transform as well.
		/// </summary>
		public override void Paint(ElroBex.UI.Display3D d3d)
		{
			if (_OuterCurve == null)
			{
				return;
			}
			Matrix4x4F model = d3d.ModelTransform;
			_PaintCurve(d3d, _OuterCurve, model);
			foreach (Polyline hole in _HoleCurves)
			{
				_PaintCurve(d3d, hole, model);
			}
			d3d.ModelTransform = model;
		}

		private static void _PaintCurve(ElroBex.UI.Display3D d3d, Polyline curve, Matrix4x4F model)
		{
			d3d.ModelTransform = curve.Transform.IsIdentity() ? model : curve.Transform * model;
			curve.Paint(d3d);
		}

		public override Entity Clone()
		{
			return new Region(this);
		}

		public override bool ApplyTransformation(Matrix4x4F m)
		{
			if (_OuterCurve == null)
			{
				return true;
			}
			Region backup = new Region(this);
			bool ok = _OuterCurve.ApplyTransformation(m);
			foreach (Polyline hole in _HoleCurves)
			{
				ok = ok && hole.ApplyTransformation(m);
			}
			if (!ok)
			{
				_OuterCurve.Points = backup._OuterCurve.Points;
				for (int i = 0; i < _HoleCurves.Length; i++)
				{
					_HoleCurves[i].Points = backup._HoleCurves[i].Points;
				}
			}
			return ok;
		}

		/// <summary>
		/// The holes lie inside the outer curve, so its extent is the region's.
		/// </summary>
		public override void GetExtrema(ref Point3F min, ref Point3F max, bool apply_transformation)
		{
			if (_OuterCurve == null)
			{
				return;
			}
			Matrix4x4F m = null;
			if (!_OuterCurve.Transform.IsIdentity())
			{
				m = _OuterCurve.Transform;
			}
			if (apply_transformation && !Transform.IsIdentity())
			{
				m = m == null ? Transform : m * Transform;
			}
			_OuterCurve.GetExtrema(ref min, ref max, m);
		}
		#endregion
	}
}
