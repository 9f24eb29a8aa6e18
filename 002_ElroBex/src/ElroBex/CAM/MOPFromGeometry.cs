using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ElroBex.CAD;
using ElroBex.Geom;

namespace ElroBex.CAM
{
	/// <summary>
	/// A machining operation cut from drawing entities, named by their ids.
	/// </summary>
	[Serializable]
	public abstract class MOPFromGeometry : MachineOp
	{
		/// <summary>
		/// The ids of the entities the operation cuts; empty, never null, when none are chosen. A
		/// field, because the undo buffer records it by field name.
		/// </summary>
		public int[] PrimitiveIds = new int[0];

		private double _ClearancePlane = 1.5;

		private DepthRelativeToOption _DepthRelativeTo;

		private SpindleDirectionOptions _SpindleDirection = SpindleDirectionOptions.CW;

		private int _SpindleSpeed;

		private double _RoughingClearance;

		[Category("Cutting Depth"), Description("The clearance plane (offset from the work plane)")]
		public double ClearancePlane
		{
			get
			{
				return this._ClearancePlane;
			}
			set
			{
				this._ClearancePlane = value;
			}
		}

		[DefaultValue(DepthRelativeToOption.Absolute), Category("Cutting Depth")]
		public DepthRelativeToOption DepthRelativeTo
		{
			get
			{
				return this._DepthRelativeTo;
			}
			set
			{
				this._DepthRelativeTo = value;
			}
		}

		[DefaultValue(SpindleDirectionOptions.CW), Category("Spindle Control")]
		public SpindleDirectionOptions SpindleDirection
		{
			get
			{
				return this._SpindleDirection;
			}
			set
			{
				this._SpindleDirection = value;
			}
		}

		[DefaultValue(0), Category("Spindle Control")]
		public int SpindleSpeed
		{
			get
			{
				return this._SpindleSpeed;
			}
			set
			{
				this._SpindleSpeed = value;
			}
		}

		[XmlElement("Stock"), DefaultValue(0.0), Category("Step Over")]
		public double RoughingClearance
		{
			get
			{
				return this._RoughingClearance;
			}
			set
			{
				this._RoughingClearance = value;
			}
		}

		public bool DependsOnEntity(int entityId)
		{
			return Array.IndexOf(this.PrimitiveIds, entityId) >= 0;
		}

		/// <summary>
		/// The entities of the operation as polylines in drawing coordinates; entities gone from
		/// the drawing are passed over.
		/// </summary>
		protected List<Polyline> _GetGeometry(CADFile cadfile)
		{
			List<Polyline> result = new List<Polyline>();
			foreach (int id in this.PrimitiveIds)
			{
				Entity e = cadfile.FindPrimitive(id);
				if (e == null)
					continue;
				foreach (Polyline p in PolylineUtils.GetPolylines(e))
				{
					if (!p.Transform.IsIdentity() && p.ApplyTransformation(p.Transform))
						p.Transform = Matrix4x4F.Identity;
					if (p.Points.Count > 1)
						result.Add(p);
				}
			}
			return result;
		}

		/// <summary>
		/// The Z of each pass from the stock surface to the target depth, one depth increment
		/// apart; a final increment, when set, is the depth of the last pass alone.
		/// </summary>
		protected static List<double> _DepthLevels(double stock, double target, double increment, double final)
		{
			List<double> levels = new List<double>();
			double total = Math.Abs(target - stock);
			double sign = target < stock ? -1.0 : 1.0;
			double inc = Math.Abs(increment) > 0.0 ? Math.Abs(increment) : total;
			double rough = final > 0.0 && final < total ? total - final : total;
			double d = 0.0;
			while (rough - d > 1E-9)
			{
				d = Math.Min(d + inc, rough);
				levels.Add(stock + sign * d);
			}
			if (rough < total || levels.Count == 0)
				levels.Add(target);
			return levels;
		}

		/// <summary>
		/// The polyline with every point at height z.
		/// </summary>
		protected static Polyline _AtZ(Polyline p, double z)
		{
			Polyline r = new Polyline(p);
			for (int i = 0; i < r.Points.Count; i++)
			{
				Point3F pt = r.Points[i].Point;
				pt.Z = z;
				r.Points[i] = new PolylineItem(pt, r.Points[i].Bulge);
			}
			return r;
		}

		/// <summary>
		/// The toolpath with the lead-in move in front of it, as one open path that goes once
		/// round a closed one; the toolpath alone when the lead-in gives no move.
		/// </summary>
		protected static Polyline _WithLeadIn(LeadIn lead, Polyline tp, double feed, double stock, double increment, double target)
		{
			if (lead == null || lead.LeadInType == LeadInTypeOptions.None || tp.Points.Count < 2)
				return tp;
			double vfeed = lead.LeadInFeedrate > 0.0 ? lead.LeadInFeedrate : feed;
			object seg = tp.GetSegment(0);
			Vector2F vstart = seg is Arc2F ? ((Arc2F)seg).P1Tangent() : new Vector2F((Line2F)seg);
			Polyline li = lead.GetLeadInToolPath(tp, tp.Closed ? tp.Direction : RotationDirection.Unknown, vstart.Normal(), vfeed, feed, stock, increment, target, lead.SpiralAngle, 0.0);
			if (li == null || li.Points.Count < 2)
				return tp;
			Polyline r = new Polyline();
			for (int i = 0; i < li.Points.Count - 1; i++)
				r.Add(li.Points[i].Point, li.Points[i].Bulge);
			for (int i = 0; i < tp.Points.Count; i++)
				r.Add(tp.Points[i].Point, tp.Points[i].Bulge);
			if (tp.Closed)
				r.Add(tp.Points[0].Point);
			r.Tag = tp.Tag;
			return r;
		}
	}
}
