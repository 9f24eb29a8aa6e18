using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using ElroBex.Geom;

namespace ElroBex.CAD
{
	/// <summary>
	/// Text drawn as outlines: the text, its font and height, and the anchor point the alignment
	/// refers to.
	/// </summary>
	[Serializable]
	public class MText : Entity
	{
		private string _Text = string.Empty;
		private string _FontFamily;
		private FontStyle _FontStyle = FontStyle.Regular;
		private double _Height = 10.0;
		private Point3F _Position;
		private TextAlignmentH _AlignmentH = TextAlignmentH.left;
		private TextAlignmentV _AlignmentV = TextAlignmentV.bottom;

		public MText()
		{
		}

		public MText(MText src) : base(src)
		{
			_Text = src._Text;
			_FontFamily = src._FontFamily;
			_FontStyle = src._FontStyle;
			_Height = src._Height;
			_Position = src._Position;
			_AlignmentH = src._AlignmentH;
			_AlignmentV = src._AlignmentV;
		}

		#region Properties
		[Category("Text")]
		public string Text
		{
			get { return _Text; }
			set { _Text = value ?? string.Empty; }
		}

		[Category("Text")]
		public string FontFamily
		{
			get { return _FontFamily; }
			set { _FontFamily = value; }
		}

		[Category("Text")]
		public FontStyle FontStyle
		{
			get { return _FontStyle; }
			set { _FontStyle = value; }
		}

		[Category("Text")]
		public double Height
		{
			get { return _Height; }
			set { _Height = value; }
		}

		[Category("Text")]
		public Point3F Position
		{
			get { return _Position; }
			set { _Position = value; }
		}

		[Category("Text")]
		public TextAlignmentH AlignmentH
		{
			get { return _AlignmentH; }
			set { _AlignmentH = value; }
		}

		[Category("Text")]
		public TextAlignmentV AlignmentV
		{
			get { return _AlignmentV; }
			set { _AlignmentV = value; }
		}
		#endregion

		#region Methods
		/// <summary>
		/// The glyph outlines as regions (outer curve plus holes).
		/// </summary>
		public Region[] ToRegions()
		{
			List<Polyline> contours = _Contours();
			// A contour inside an odd number of others is a hole of the smallest one holding it.
			List<Region> regions = new List<Region>();
			Dictionary<Polyline, Region> outer = new Dictionary<Polyline, Region>();
			List<KeyValuePair<Polyline, Polyline>> holes = new List<KeyValuePair<Polyline, Polyline>>();
			foreach (Polyline c in contours)
			{
				int depth = 0;
				Polyline holder = null;
				foreach (Polyline o in contours)
				{
					if (o != c && o.PointInside((Point2F)c.FirstPoint))
					{
						depth++;
						if (holder == null || Math.Abs(o.SignedArea()) < Math.Abs(holder.SignedArea()))
						{
							holder = o;
						}
					}
				}
				if (depth % 2 == 0)
				{
					Region r = new Region(c);
					outer.Add(c, r);
					regions.Add(r);
				}
				else
				{
					holes.Add(new KeyValuePair<Polyline, Polyline>(holder, c));
				}
			}
			foreach (KeyValuePair<Polyline, Polyline> h in holes)
			{
				Region r;
				if (outer.TryGetValue(h.Key, out r))
				{
					List<Polyline> list = new List<Polyline>(r.HoleCurves);
					list.Add(h.Value);
					r.HoleCurves = list.ToArray();
				}
			}
			return regions.ToArray();
		}

		/// <summary>
		/// The closed outlines of the glyphs, flattened to straight segments, from the font's
		/// outlines through GDI+: Height is the em size, the alignment places the text's box at
		/// Position.
		/// </summary>
		private List<Polyline> _Contours()
		{
			List<Polyline> result = new List<Polyline>();
			if (_Text.Length == 0 || _Height <= 0.0)
			{
				return result;
			}
			FontFamily family;
			try
			{
				family = string.IsNullOrEmpty(_FontFamily) ? System.Drawing.FontFamily.GenericSansSerif : new FontFamily(_FontFamily);
			}
			catch (ArgumentException)
			{
				family = System.Drawing.FontFamily.GenericSansSerif;
			}
			// Drawn at 100 units to the em for a fine flattening, then scaled to Height.
			const float em = 100f;
			using (GraphicsPath path = new GraphicsPath())
			using (StringFormat format = new StringFormat(StringFormat.GenericTypographic))
			{
				path.AddString(_Text, family, (int)_FontStyle, em, new PointF(0f, 0f), format);
				path.Flatten(null, 0.05f);
				if (path.PointCount == 0)
				{
					return result;
				}
				RectangleF box = path.GetBounds();
				double scale = _Height / em;
				double dx, dy;
				switch (_AlignmentH)
				{
					case TextAlignmentH.center:
						dx = -(box.Left + box.Width / 2.0);
						break;
					case TextAlignmentH.right:
						dx = -box.Right;
						break;
					default:
						dx = -box.Left;
						break;
				}
				// GDI+ has y downwards: the top of the box is box.Top.
				switch (_AlignmentV)
				{
					case TextAlignmentV.top:
						dy = -box.Top;
						break;
					case TextAlignmentV.center:
						dy = -(box.Top + box.Height / 2.0);
						break;
					default:
						dy = -box.Bottom;
						break;
				}
				PointF[] pts = path.PathPoints;
				using (GraphicsPathIterator it = new GraphicsPathIterator(path))
				{
					int start, end;
					bool closed;
					while (it.NextSubpath(out start, out end, out closed) > 0)
					{
						Polyline p = new Polyline();
						for (int i = start; i <= end; i++)
						{
							p.Add(_Position.X + (pts[i].X + dx) * scale, _Position.Y - (pts[i].Y + dy) * scale, _Position.Z);
						}
						p.RemoveDuplicatePoints(1E-9);
						if (p.Points.Count > 2)
						{
							p.Closed = true;
							p.CheckForClosed(1E-9);
							result.Add(p);
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// The outlines of the text.
		/// </summary>
		public override void Paint(ElroBex.UI.Display3D d3d)
		{
			foreach (Region r in ToRegions())
			{
				r.Paint(d3d);
			}
		}

		public override Entity Clone()
		{
			return new MText(this);
		}

		/// <summary>
		/// Only a move can be baked into the anchor point; any other matrix returns false.
		/// </summary>
		public override bool ApplyTransformation(Matrix4x4F m)
		{
			Point3F o = new Point3F(0, 0, 0) * m;
			Point3F x = new Point3F(1, 0, 0) * m;
			Point3F y = new Point3F(0, 1, 0) * m;
			Point3F z = new Point3F(0, 0, 1) * m;
			if (!Point3F.Match(x, o + new Point3F(1, 0, 0)) || !Point3F.Match(y, o + new Point3F(0, 1, 0)) || !Point3F.Match(z, o + new Point3F(0, 0, 1)))
			{
				return false;
			}
			_Position = _Position * m;
			return true;
		}

		public override void GetExtrema(ref Point3F min, ref Point3F max, bool apply_transformation)
		{
			Matrix4x4F m = apply_transformation && !Transform.IsIdentity() ? Transform : null;
			foreach (Polyline p in _Contours())
			{
				p.GetExtrema(ref min, ref max, m);
			}
		}
		#endregion
	}
}
