namespace ElroBex.UI
{
	using System;
	using System.Drawing;

	using ElroBex.Geom;

	/// <summary>
	/// The projection a CADView draws through (ICADView.ViewProjection): the drawing point at the
	/// centre of the view, the scale in pixels per drawing unit, the 3D rotation of the drawing
	/// and orthographic or perspective projection. Screen Y grows downward, drawing Y upward.
	/// </summary>
	public class ViewProjection
	{
		private Matrix4x4F _Rotation = Matrix4x4F.Identity;

		public ViewProjection()
		{
			Scale = 1.0;
		}

		public ProjectionModes Projection { get; set; }

		/// <summary>
		/// Pixels per drawing unit.
		/// </summary>
		public double Scale { get; set; }

		/// <summary>
		/// The drawing point shown at the centre of the view.
		/// </summary>
		public Point3F Center { get; set; }

		/// <summary>
		/// The turn of the drawing in front of the viewer; the identity looks down on the XY plane.
		/// </summary>
		public Matrix4x4F Rotation
		{
			get { return _Rotation; }
			set { _Rotation = value ?? Matrix4x4F.Identity; }
		}

		public bool IsRotated
		{
			get { return !_Rotation.IsIdentity(); }
		}

		/// <summary>
		/// Drawing to screen for a view of the given size. The Z of the result grows toward the
		/// viewer.
		/// </summary>
		public Matrix4x4F GetTransform(Size size)
		{
			Matrix4x4F m = Matrix4x4F.Identity;
			m.Translate(-Center.X, -Center.Y, -Center.Z);
			m = m * _Rotation;
			m.Scale(Scale, -Scale, Scale);
			if (Projection == ProjectionModes.Perspective)
			{
				// The eye stands two view sizes in front of the screen plane.
				double d = 2.0 * Math.Max(Math.Max(size.Width, size.Height), 1);
				m = m * new Matrix4x4F(1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, -1.0 / d, 0, 0, 0, 1);
			}
			m.Translate(size.Width / 2.0, size.Height / 2.0, 0.0);
			return m;
		}

		/// <summary>
		/// A screen offset in pixels as a drawing vector in the plane of the screen.
		/// </summary>
		public Point3F ScreenVectorToDrawing(double dx, double dy)
		{
			return new Point3F(dx / Scale, -dy / Scale, 0.0) * _Rotation.Invert();
		}

		/// <summary>
		/// Turns the drawing by a mouse move of dx, dy pixels: sideways about the screen's
		/// vertical axis, up and down about its horizontal axis.
		/// </summary>
		public void Rotate(double dx, double dy)
		{
			const double radiansPerPixel = 0.01;
			Matrix4x4F r = new Matrix4x4F(_Rotation);
			r.RotY(dx * radiansPerPixel);
			r.RotX(dy * radiansPerPixel);
			_Rotation = r;
		}

		/// <summary>
		/// Scales by factor keeping the drawing point under the screen point still (exact in
		/// orthographic projection).
		/// </summary>
		public void ZoomAt(double factor, PointF screen, Size size)
		{
			double mx = screen.X - size.Width / 2.0;
			double my = screen.Y - size.Height / 2.0;
			double oldScale = Scale;
			Scale = oldScale * factor;
			Point3F before = ScreenVectorToDrawing(mx * Scale / oldScale, my * Scale / oldScale);
			Point3F after = ScreenVectorToDrawing(mx, my);
			Center = new Point3F(Center.X + before.X - after.X, Center.Y + before.Y - after.Y, Center.Z + before.Z - after.Z);
		}

		/// <summary>
		/// Moves the drawing with the mouse by dx, dy pixels.
		/// </summary>
		public void Pan(double dx, double dy)
		{
			Point3F v = ScreenVectorToDrawing(dx, dy);
			Center = new Point3F(Center.X - v.X, Center.Y - v.Y, Center.Z - v.Z);
		}
	}
}
