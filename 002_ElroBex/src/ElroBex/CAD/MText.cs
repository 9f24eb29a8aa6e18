using System;
using System.ComponentModel;
using System.Drawing;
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
			throw new NotImplementedException();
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
			throw new NotImplementedException();
		}
		#endregion
	}
}
