namespace ElroBex.UI
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using ElroBex.CAD;
	using ElroBex.Geom;
	using ElroBex.Util;

	/// <summary>
	/// Draws lines, points and marker icons in drawing coordinates for a view; the edit modes and
	/// the entities paint through it. Transform maps drawing to screen, ModelTransform places
	/// the object being drawn.
	/// </summary>
	public class Display3D
	{
		public Color LineColor { get; set; }
		public float LineWidth { get; set; }
		public Matrix4x4F Transform { get; set; }
		public Matrix4x4F ModelTransform { get; set; }

		public void DrawLine(Point3F p1, Point3F p2)
		{
			throw new NotImplementedException();
		}

		public void DrawLines(Point3FArray points)
		{
			throw new NotImplementedException();
		}

		public void DrawPoint(Point3F p, float size)
		{
			throw new NotImplementedException();
		}

		public void DrawIcon(Point3F p, Display3DIcons icon, float size)
		{
			throw new NotImplementedException();
		}
	}

	/// <summary>
	/// Dot is zero and is the default marker.
	/// </summary>
	public enum Display3DIcons
	{
		Dot = 0,
		Triangle,
		Square,
		Circle,
		Cross,
	}

	/// <summary>
	/// Zero selects the orthographic view by default.
	/// </summary>
	[TypeConverter(typeof(EnumWithAttributeTranslateTypeConverter))]
	public enum ProjectionModes
	{
		Orthographic = 0,
		Perspective = 1,
	}
}
