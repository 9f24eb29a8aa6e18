namespace ElroBex.UI
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;

	using ElroBex.CAD;
	using ElroBex.Geom;
	using ElroBex.Util;

	/// <summary>
	/// Handlers receive the view itself as the sender.
	/// </summary>
	public delegate void CADFileChangedEventHandler(
		CADView sender,
		CADFileChangedEventArgs eventArgs);


	public enum LineStyle
	{
		Solid = 0,
		Dotted = 1,
		Dashed=2
	}

	/// <summary>
	/// Size and Percent pick how a resize amount is read.
	/// </summary>
	public enum ResizeMethodOptions
	{
		Size = 0,
		Percent = 1
	}

	/// <summary>
	/// The drawing view: shows a CADFile, keeps its selection, and passes mouse and key input to
	/// the current edit mode first. It draws with GDI+ (DisplayModes.GDI) through a Display3D:
	/// grid, axis, the entities of the visible layers in their layer colours, the toolpaths, the
	/// selection and the edit mode's marks. The wheel zooms at the cursor, the middle button pans,
	/// the RotationMode buttons turn the drawing in 3D, the left button selects (click or window)
	/// and the right button opens the view's context menu.
	/// </summary>
	public class CADView : UserControl, ICADView
	{
		private enum MouseDrag
		{
			None,
			Pan,
			Rotate,
			Window,
		}

		private static readonly Color ToolpathColor = Color.FromArgb(0, 120, 255);
		private static readonly Color RapidColor = Color.FromArgb(255, 120, 0);

		private int _SuspendRefreshCount;
		private int _ThinkingCount;
		private CADFile _CADFile;
		private readonly List<Point3F> _SnapPoints = new List<Point3F>();
		private MouseDrag _Drag;
		private Point _MouseDownPoint;
		private Point _LastMousePoint;
		private bool _MouseMoved;
		private Panel _ToolpathFilterPanel;
		private CheckedListBox _ToolpathFilterList;
		private readonly List<object> _HiddenToolpaths = new List<object>();

		public event CADFileChangedEventHandler CADFileChanged;

		/// <summary>
		/// Raised when the selection changes through the view.
		/// </summary>
		public event EventHandler SelectionChanged;

		public CADView()
		{
			Selection = new CADSelections();
			ViewProjection = new ViewProjection();
			Grid = new DrawingGrid();
			RotationMode = RotationModes.ALT_Left;
			BackColor = Color.White;
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
		}

		#region Document and parts
		public CADFile CADFile
		{
			get { return _CADFile; }
			set
			{
				CADFile old = _CADFile;
				_CADFile = value;
				Selection.Clear();
				_HiddenToolpaths.Clear();
				if (CADFileChanged != null)
					CADFileChanged(this, new CADFileChangedEventArgs(old, value));
				RefreshView();
			}
		}

		public CBFileTreeView DrawingTree { get; set; }

		public UserControl Control
		{
			get { return this; }
		}

		public ViewProjection ViewProjection { get; private set; }
		public DrawingGrid Grid { get; private set; }

		/// <summary>
		/// The mouse buttons that turn the drawing in 3D.
		/// </summary>
		public RotationModes RotationMode { get; set; }

		public DisplayModes DisplayMode
		{
			get { return DisplayModes.GDI; }
		}

		public void AddControl(System.Windows.Forms.Control c)
		{
			Controls.Add(c);
		}

		public void RemoveControl(System.Windows.Forms.Control c)
		{
			Controls.Remove(c);
		}
		#endregion

		#region Coordinates
		public PointF DrawingToScreen(Point3F pDrawing)
		{
			Point3F s = pDrawing * ViewTransform;
			return new PointF((float)s.X, (float)s.Y);
		}

		/// <summary>
		/// The drawing point under the screen point in the XY plane (Z = 0); when the view looks
		/// along that plane, the point in the plane of the screen through the view centre.
		/// </summary>
		public Point3F ScreenToDrawing(PointF pScreen)
		{
			Matrix4x4F inv = ViewTransform.Invert();
			Point3F a = new Point3F(pScreen.X, pScreen.Y, 0.0) * inv;
			Point3F b = new Point3F(pScreen.X, pScreen.Y, 1.0) * inv;
			double dz = b.Z - a.Z;
			if (Math.Abs(dz) < 1E-12)
				return a;
			double t = -a.Z / dz;
			return new Point3F(a.X + t * (b.X - a.X), a.Y + t * (b.Y - a.Y), 0.0);
		}

		/// <summary>
		/// The drawing point for the mouse: with snap to objects, the nearest entity point or
		/// added snap point within tolerance pixels; else with snap to grid, the nearest grid
		/// point; else the point under the mouse.
		/// </summary>
		public Point3F GetSnapPoint(Point mp, float tolerance)
		{
			if (ElroBexConfig.Defaults.SnapToPoints)
			{
				double best = tolerance;
				Point3F found = Point3F.Undefined;
				foreach (Point3F p in _AllSnapPoints())
				{
					PointF s = DrawingToScreen(p);
					double d = Math.Sqrt((s.X - mp.X) * (s.X - mp.X) + (s.Y - mp.Y) * (s.Y - mp.Y));
					if (d <= best)
					{
						best = d;
						found = p;
					}
				}
				if (!found.IsUndefined)
					return found;
			}
			Point3F pt = ScreenToDrawing(mp);
			if (ElroBexConfig.Defaults.SnapToGrid)
				return Grid.Snap(pt);
			return pt;
		}

		public Point3F GetSelectionPoint(Point mp)
		{
			return GetSnapPoint(mp, 5f);
		}

		/// <summary>
		/// A point the mouse snaps to until the edit mode changes.
		/// </summary>
		public void AddSnapPoint(Point3F p)
		{
			_SnapPoints.Add(p);
		}

		private IEnumerable<Point3F> _AllSnapPoints()
		{
			foreach (Point3F p in _SnapPoints)
				yield return p;
			if (_CADFile == null)
				yield break;
			foreach (Layer layer in _CADFile.Layers)
			{
				if (!layer.Visible)
					continue;
				foreach (Entity e in layer.Entities)
				{
					foreach (Point3F p in _EntityPoints(e))
						yield return e.Transform.IsIdentity() ? p : p * e.Transform;
				}
			}
		}

		/// <summary>
		/// The points of an entity one snaps to: vertices, centres and arc ends.
		/// </summary>
		internal static IEnumerable<Point3F> _EntityPoints(Entity e)
		{
			if (e is Polyline)
			{
				foreach (PolylineItem pi in ((Polyline)e).Points)
					yield return pi.Point;
			}
			else if (e is Line)
			{
				foreach (Point3F p in ((Line)e).Points)
					yield return p;
			}
			else if (e is PointList)
			{
				foreach (Point3F p in ((PointList)e).Points)
					yield return p;
			}
			else if (e is Circle)
			{
				yield return ((Circle)e).Point;
			}
			else if (e is Arc)
			{
				Arc a = (Arc)e;
				yield return a.Point;
				Arc2F arc = new Arc2F(a.Point, a.Radius, a.Start, a.Sweep);
				yield return new Point3F(arc.P1.X, arc.P1.Y, a.Point.Z);
				yield return new Point3F(arc.P2.X, arc.P2.Y, a.Point.Z);
			}
			else if (e is ElroBex.CAD.Region && ((ElroBex.CAD.Region)e).OuterCurve != null)
			{
				ElroBex.CAD.Region r = (ElroBex.CAD.Region)e;
				foreach (PolylineItem pi in r.OuterCurve.Points)
					yield return pi.Point;
				foreach (Polyline hole in r.HoleCurves)
				{
					foreach (PolylineItem pi in hole.Points)
						yield return pi.Point;
				}
			}
		}

		/// <summary>
		/// Drawing to screen pixels.
		/// </summary>
		public Matrix4x4F ViewTransform
		{
			get { return ViewProjection.GetTransform(ClientSize); }
		}

		/// <summary>
		/// The Graphics transform for points from DrawingToScreen: these are pixels already, so
		/// this is the identity.
		/// </summary>
		public Matrix GetGraphicsTransformMatrix()
		{
			return GetGraphicsTransformMatrix(1f);
		}

		/// <summary>
		/// The same, scaled for a device with scale times as many pixels.
		/// </summary>
		public Matrix GetGraphicsTransformMatrix(float scale)
		{
			return new Matrix(scale, 0f, 0f, scale, 0f, 0f);
		}
		#endregion

		#region Drawing
		public void RefreshView()
		{
			if (_SuspendRefreshCount == 0)
				Invalidate();
		}

		public void RefreshView(bool repaint_edit_mode)
		{
			RefreshView();
		}

		public void UpdateViewport()
		{
			RefreshView();
		}

		public void SuspendRefresh()
		{
			_SuspendRefreshCount++;
		}

		/// <summary>
		/// Redraws once the last open SuspendRefresh is resumed.
		/// </summary>
		public void ResumeRefresh()
		{
			if (_SuspendRefreshCount > 0)
				_SuspendRefreshCount--;
			if (_SuspendRefreshCount == 0)
				RefreshView();
		}

		/// <summary>
		/// Shows the whole drawing (its visible layers), keeping the rotation; an empty drawing
		/// shows the area around the origin at actual size.
		/// </summary>
		public void ZoomToFit()
		{
			Point3F min = Point3F.Undefined, max = Point3F.Undefined;
			if (_CADFile != null)
			{
				foreach (Layer layer in _CADFile.Layers)
				{
					if (!layer.Visible)
						continue;
					foreach (Entity e in layer.Entities)
						e.GetExtrema(ref min, ref max);
				}
			}
			if (min.IsUndefined || max.IsUndefined)
			{
				ViewProjection.Center = new Point3F(0, 0, 0);
				ViewProjection.Scale = _ActualScale();
				RefreshView();
				return;
			}
			ViewProjection.Center = new Point3F((min.X + max.X) / 2.0, (min.Y + max.Y) / 2.0, (min.Z + max.Z) / 2.0);
			// The extent's corners as seen through the rotation, at scale 1.
			double w = 0.0, h = 0.0;
			Matrix4x4F r = ViewProjection.Rotation;
			for (int i = 0; i < 8; i++)
			{
				Point3F c = new Point3F(((i & 1) == 0 ? min.X : max.X) - ViewProjection.Center.X, ((i & 2) == 0 ? min.Y : max.Y) - ViewProjection.Center.Y, ((i & 4) == 0 ? min.Z : max.Z) - ViewProjection.Center.Z) * r;
				w = Math.Max(w, 2.0 * Math.Abs(c.X));
				h = Math.Max(h, 2.0 * Math.Abs(c.Y));
			}
			// A margin of 5% on each side.
			double cw = Math.Max(ClientSize.Width, 1) * 0.9, ch = Math.Max(ClientSize.Height, 1) * 0.9;
			double sx = w > 0 ? cw / w : double.MaxValue;
			double sy = h > 0 ? ch / h : double.MaxValue;
			double scale = Math.Min(sx, sy);
			ViewProjection.Scale = scale == double.MaxValue ? _ActualScale() : scale;
			RefreshView();
		}

		/// <summary>
		/// One drawing unit shown at its real size on the screen.
		/// </summary>
		public void ZoomActualSize()
		{
			Point3F center = ScreenToDrawing(new PointF(ClientSize.Width / 2f, ClientSize.Height / 2f));
			ViewProjection.Scale = _ActualScale();
			ViewProjection.Center = center;
			RefreshView();
		}

		/// <summary>
		/// Pixels per drawing unit at real size, from the screen resolution and the drawing units.
		/// </summary>
		private double _ActualScale()
		{
			double dpi = 96.0;
			using (Graphics g = CreateGraphics())
			{
				dpi = g.DpiX;
			}
			double mm = _CADFile != null ? Unit.GetFactor(_CADFile.DrawingUnits) : 1.0;
			return dpi / 25.4 * mm;
		}

		/// <summary>
		/// Back to the plain top view of the whole drawing.
		/// </summary>
		public void ResetTranslations()
		{
			ViewProjection.Rotation = Matrix4x4F.Identity;
			ZoomToFit();
		}

		/// <summary>
		/// True while the mouse buttons (and keys) of RotationMode are held.
		/// </summary>
		public bool IsViewRotate()
		{
			MouseButtons b = MouseButtons;
			switch (RotationMode)
			{
				case RotationModes.Left_Middle:
					return (b & (MouseButtons.Left | MouseButtons.Middle)) == (MouseButtons.Left | MouseButtons.Middle);
				case RotationModes.Left_Right:
					return (b & (MouseButtons.Left | MouseButtons.Right)) == (MouseButtons.Left | MouseButtons.Right);
				default:
					return (b & MouseButtons.Left) != 0 && (ModifierKeys & Keys.Alt) != 0;
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			PaintView(e.Graphics);
			base.OnPaint(e);
		}

		/// <summary>
		/// Draws the whole view on g.
		/// </summary>
		public void PaintView(Graphics g)
		{
			ElroBexConfig config = ElroBexConfig.Defaults;
			g.Clear(BackColor);
			g.SmoothingMode = config.AntiAlias ? SmoothingMode.AntiAlias : SmoothingMode.None;
			Display3D d = new Display3D(g);
			d.Transform = ViewTransform;
			d.Wireframe = config.View3DWireframe;
			if (config.ShowGrid)
				_PaintGrid(d);
			if (_CADFile != null)
			{
				foreach (Layer layer in _CADFile.Layers)
				{
					if (!layer.Visible)
						continue;
					foreach (Entity ent in layer.Entities)
					{
						d.LineColor = layer.Color;
						d.LineWidth = layer.PenWidth;
						d.ModelTransform = ent.Transform;
						ent.Paint(d);
					}
				}
				d.ModelTransform = Matrix4x4F.Identity;
			}
			if (config.ViewAxis)
				_PaintAxis(d);
			if (_CADFile != null)
			{
				if (_CADFile.ShowToolpaths)
					_PaintToolpaths(d);
				if (CurrentEditMode == null || CurrentEditMode.PaintSelection)
					_PaintSelection(d);
			}
			if (CurrentEditMode != null)
			{
				d.ModelTransform = Matrix4x4F.Identity;
				d.Transform = ViewTransform;
				d.Wireframe = true;
				d.LineWidth = 1f;
				CurrentEditMode.OnPaint(this, d);
			}
			if (_Drag == MouseDrag.Window && _MouseMoved)
			{
				using (Pen pen = new Pen(Color.Gray, 1f))
				{
					pen.DashStyle = DashStyle.Dash;
					g.DrawRectangle(pen, _WindowRectangle());
				}
			}
		}

		private void _PaintGrid(Display3D d)
		{
			Point3F min = Point3F.Undefined, max = Point3F.Undefined;
			Size size = ClientSize;
			PointF[] corners = { new PointF(0, 0), new PointF(size.Width, 0), new PointF(0, size.Height), new PointF(size.Width, size.Height) };
			foreach (PointF c in corners)
				_Extend(ref min, ref max, ScreenToDrawing(c));
			Grid.Paint(d, min, max, ViewProjection.Scale);
		}

		private static void _Extend(ref Point3F min, ref Point3F max, Point3F p)
		{
			if (min.IsUndefined)
			{
				min = p;
				max = p;
				return;
			}
			min = new Point3F(Math.Min(min.X, p.X), Math.Min(min.Y, p.Y), Math.Min(min.Z, p.Z));
			max = new Point3F(Math.Max(max.X, p.X), Math.Max(max.Y, p.Y), Math.Max(max.Z, p.Z));
		}

		/// <summary>
		/// X red, Y green and Z blue from the drawing origin, 50 pixels long.
		/// </summary>
		private void _PaintAxis(Display3D d)
		{
			double l = 50.0 / ViewProjection.Scale;
			Point3F o = new Point3F(0, 0, 0);
			d.LineWidth = 2f;
			d.LineColor = Color.Red;
			d.DrawLine(o, new Point3F(l, 0, 0));
			d.LineColor = Color.Green;
			d.DrawLine(o, new Point3F(0, l, 0));
			d.LineColor = Color.Blue;
			d.DrawLine(o, new Point3F(0, 0, l));
		}

		private void _PaintSelection(Display3D d)
		{
			d.LineColor = ElroBexConfig.Defaults.SelectColor;
			d.Wireframe = true;
			foreach (object o in Selection)
			{
				Entity ent = o as Entity;
				if (ent == null || (ent.Parent is Layer && !((Layer)ent.Parent).Visible))
					continue;
				d.LineWidth = ent is Surface ? 1f : 2f;
				d.ModelTransform = ent.Transform;
				ent.Paint(d);
			}
			d.ModelTransform = Matrix4x4F.Identity;
			d.Wireframe = ElroBexConfig.Defaults.View3DWireframe;
		}

		/// <summary>
		/// The toolpaths of the enabled operations of the drawing and its enabled parts that the
		/// filter shows, and with Show nests their copies at the nest points; with the drawing's
		/// options, their cut widths (the tool diameter), the rapid moves between them and an
		/// arrow at the start of each.
		/// </summary>
		private void _PaintToolpaths(Display3D d)
		{
			foreach (ElroBex.CAM.MachineOp mop in ElroBex.CAM.CAMUtils.EnabledPartOps(_CADFile))
			{
				if (!mop.Enabled || _HiddenToolpaths.Contains(mop) || mop.ToolPaths == null)
					continue;
				foreach (Matrix4x4F place in _NestPlaces(mop))
				{
					d.ModelTransform = place;
					Polyline previous = null;
					foreach (Polyline tp in mop.ToolPaths)
					{
						if (tp == null || tp.Points.Count == 0)
							continue;
						if (_CADFile.ShowCutWidths && mop.ToolDiameter > 0)
						{
							d.LineColor = Color.FromArgb(60, ToolpathColor);
							d.LineWidth = (float)(mop.ToolDiameter / d.PixelSize);
							_PaintCut(d, tp);
						}
						d.LineColor = ToolpathColor;
						d.LineWidth = 1f;
						_PaintCut(d, tp);
						if (_CADFile.ShowDirectionVector)
							_PaintDirectionArrow(d, tp);
						if (_CADFile.ShowRapids && previous != null)
						{
							d.LineColor = RapidColor;
							d.DrawLine(previous.Closed ? previous.FirstPoint : previous.LastPoint, tp.FirstPoint);
						}
						previous = tp;
					}
				}
				d.ModelTransform = Matrix4x4F.Identity;
				ElroBex.CAM.MOPProfile profile = mop as ElroBex.CAM.MOPProfile;
				if (profile != null && profile.Tabs != null)
				{
					// each tab as the two edges across the cut
					ElroBex.CAM.HoldingTabInfo info = profile.HoldingTabs;
					double w = ((info != null ? info.Width : 0.0) + profile.ToolDiameter) / 2.0;
					d.LineColor = RapidColor;
					foreach (ElroBex.CAM.HoldingTab tab in profile.Tabs)
					{
						tab._SetPoint(_CADFile);
						if (tab.Point.IsUndefined || tab.Normal.IsUndefined)
							continue;
						foreach (double side in new double[] { -w, w })
						{
							Line2F edge = tab._GetTabEdge(profile._TabLength(), side);
							d.DrawLine(new Point3F(edge.p1.X, edge.p1.Y, tab.Point.Z), new Point3F(edge.p2.X, edge.p2.Y, tab.Point.Z));
						}
					}
				}
			}
		}

		/// <summary>
		/// Where the operation's toolpaths are drawn: where they are and, with Show nests, moved by
		/// each nest point of the part nested to a point list that holds the operation.
		/// </summary>
		private List<Matrix4x4F> _NestPlaces(ElroBex.CAM.MachineOp mop)
		{
			List<Matrix4x4F> places = new List<Matrix4x4F> { Matrix4x4F.Identity };
			ElroBex.CAM.CAMPart part = _CADFile.ShowNests ? ElroBex.CAM.CAMUtils.NestedPart(_CADFile, mop) : null;
			if (part != null)
			{
				foreach (Point3F p in part.NestPoints)
				{
					Matrix4x4F m = new Matrix4x4F();
					m.Translate(p.X, p.Y, p.Z);
					places.Add(m);
				}
			}
			return places;
		}

		/// <summary>
		/// The toolpath without the stretches a skip tab leaves uncut (points with Z NaN).
		/// </summary>
		private static void _PaintCut(Display3D d, Polyline tp)
		{
			if (!tp.Points.Exists(p => double.IsNaN(p.Point.Z)))
			{
				tp.Paint(d);
				return;
			}
			Polyline piece = new Polyline();
			int n = tp.Points.Count + (tp.Closed ? 1 : 0);
			for (int i = 0; i < n; i++)
			{
				PolylineItem p = tp.Points[i % tp.Points.Count];
				if (double.IsNaN(p.Point.Z))
				{
					if (piece.Points.Count > 1)
						piece.Paint(d);
					piece = new Polyline();
					continue;
				}
				piece.Add(p.Point, p.Bulge);
			}
			if (piece.Points.Count > 1)
				piece.Paint(d);
		}

		private void _PaintDirectionArrow(Display3D d, Polyline tp)
		{
			if (tp.Points.Count < 2)
				return;
			PointF a = d.ToScreen(tp.Points[0].Point);
			PointF b = d.ToScreen(tp.Points[1].Point);
			object seg = tp.GetSegment(0);
			if (seg is Arc2F)
			{
				Vector2F t = ((Arc2F)seg).P1Tangent();
				Point3F p = tp.Points[0].Point;
				b = d.ToScreen(new Point3F(p.X + t.X, p.Y + t.Y, p.Z));
			}
			double dx = b.X - a.X, dy = b.Y - a.Y;
			double len = Math.Sqrt(dx * dx + dy * dy);
			if (len < 1E-9)
				return;
			dx /= len;
			dy /= len;
			const float size = 12f;
			PointF tip = new PointF((float)(a.X + dx * size), (float)(a.Y + dy * size));
			PointF left = new PointF((float)(a.X - dy * size / 3), (float)(a.Y + dx * size / 3));
			PointF right = new PointF((float)(a.X + dy * size / 3), (float)(a.Y - dx * size / 3));
			using (Brush br = new SolidBrush(ToolpathColor))
			{
				d.Graphics.FillPolygon(br, new PointF[] { tip, left, right });
			}
		}
		#endregion

		#region Toolpath filter
		/// <summary>
		/// Whether the toolpath filter list (on the right of the view) shows.
		/// </summary>
		public bool ToolpathFilterVisible
		{
			get { return _ToolpathFilterPanel != null && _ToolpathFilterPanel.Visible; }
		}

		/// <summary>
		/// Shows or hides the list of machining operations whose toolpaths the view draws; an
		/// operation unticked there is not drawn.
		/// </summary>
		public void ShowToolpathFilter(bool show)
		{
			if (_ToolpathFilterPanel == null)
			{
				_ToolpathFilterList = new CheckedListBox();
				_ToolpathFilterList.Dock = DockStyle.Fill;
				_ToolpathFilterList.CheckOnClick = true;
				_ToolpathFilterList.ItemCheck += _ToolpathFilterList_ItemCheck;
				_ToolpathFilterPanel = new Panel();
				_ToolpathFilterPanel.Dock = DockStyle.Right;
				_ToolpathFilterPanel.Width = 180;
				_ToolpathFilterPanel.Controls.Add(_ToolpathFilterList);
				Controls.Add(_ToolpathFilterPanel);
			}
			if (show)
				_FillToolpathFilter();
			_ToolpathFilterPanel.Visible = show;
			RefreshView();
		}

		private void _FillToolpathFilter()
		{
			_ToolpathFilterList.ItemCheck -= _ToolpathFilterList_ItemCheck;
			_ToolpathFilterList.Items.Clear();
			if (_CADFile != null)
			{
				foreach (ElroBex.CAM.MachineOp mop in ElroBex.CAM.CAMUtils.EnabledPartOps(_CADFile))
					_ToolpathFilterList.Items.Add(new _FilterItem(mop), !_HiddenToolpaths.Contains(mop));
			}
			_ToolpathFilterList.ItemCheck += _ToolpathFilterList_ItemCheck;
		}

		private void _ToolpathFilterList_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			SetToolpathsVisible(((_FilterItem)_ToolpathFilterList.Items[e.Index]).Op, e.NewValue == CheckState.Checked);
		}

		/// <summary>
		/// Shows or hides the toolpaths of one operation.
		/// </summary>
		public void SetToolpathsVisible(object mop, bool visible)
		{
			_HiddenToolpaths.Remove(mop);
			if (!visible)
				_HiddenToolpaths.Add(mop);
			RefreshView();
		}

		private class _FilterItem
		{
			public readonly ElroBex.CAM.MachineOp Op;

			public _FilterItem(ElroBex.CAM.MachineOp op)
			{
				Op = op;
			}

			public override string ToString()
			{
				return string.IsNullOrEmpty(Op.Name) ? Op.GetType().Name : Op.Name;
			}
		}
		#endregion

		#region Edit modes and input
		public EditMode CurrentEditMode { get; set; }

		/// <summary>
		/// Where the mouse was when the view's context menu was opened.
		/// </summary>
		public Point ContextMenuPoint { get; private set; }

		public void SetEditMode(EditMode em)
		{
			SetEditMode(em, true);
		}

		/// <summary>
		/// Makes em the current mode. A running mode is cancelled first when replaceexisting is
		/// set; otherwise it stays and em is not started.
		/// </summary>
		public void SetEditMode(EditMode em, bool replaceexisting)
		{
			EditMode old = CurrentEditMode;
			if (old != null && old != em && old.ReturnStatus == EditMode.ReturnStatusCode.Running)
			{
				if (!replaceexisting)
					return;
				old.ReturnCancel();
			}
			_SnapPoints.Clear();
			CurrentEditMode = em;
			_ShowPrompt();
			Focus();
			RefreshView();
		}

		/// <summary>
		/// The current mode's prompt in the first panel of the main status bar; empty with no
		/// mode.
		/// </summary>
		private void _ShowPrompt()
		{
			StatusBar bar = ElroBexUI.MainStatusBar;
			if (bar == null)
				return;
			string text = CurrentEditMode != null ? CurrentEditMode.Prompt ?? string.Empty : string.Empty;
			if (bar.ShowPanels && bar.Panels.Count > 0)
				bar.Panels[0].Text = text;
			else
				bar.Text = text;
		}

		public void RepaintEditMode()
		{
			Invalidate();
		}

		/// <summary>
		/// After the mode handled an event: a mode that ended OK and can repeat goes on, any
		/// other ended mode is dropped.
		/// </summary>
		private void _CheckEditModeReturn()
		{
			EditMode em = CurrentEditMode;
			if (em != null && em.ReturnStatus != EditMode.ReturnStatusCode.Running)
			{
				if (em.ReturnStatus == EditMode.ReturnStatusCode.OK && em.Repeat())
				{
					_ShowPrompt();
					RefreshView();
					return;
				}
				if (CurrentEditMode == em)
				{
					CurrentEditMode = null;
					_SnapPoints.Clear();
				}
				RefreshView();
			}
			_ShowPrompt();
		}

		/// <summary>
		/// Key input from the view or from another control (the drawing tree passes its keys on).
		/// </summary>
		public void OnKeyDown(object sender, KeyEventArgs e)
		{
			if (CurrentEditMode != null)
			{
				CurrentEditMode.OnKeyDown(sender, e);
				_CheckEditModeReturn();
			}
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			OnKeyDown(this, e);
			base.OnKeyDown(e);
		}

		protected override void OnKeyUp(KeyEventArgs e)
		{
			if (CurrentEditMode != null)
			{
				CurrentEditMode.OnKeyUp(this, e);
				_CheckEditModeReturn();
			}
			base.OnKeyUp(e);
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			if (CurrentEditMode != null)
			{
				CurrentEditMode.OnKeyPress(this, e);
				_CheckEditModeReturn();
			}
			base.OnKeyPress(e);
		}

		/// <summary>
		/// The shortcut keys of the view's context menu (Select All, Undo, Generate toolpaths, ...)
		/// work while the view has the focus and no edit mode runs, as they would if the menu were
		/// its ContextMenuStrip.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (ElroBexUI.MainUI != null && CurrentEditMode == null)
			{
				ToolStripMenuItem item = _FindShortcut(ElroBexUI.MainUI.ViewContextMenus.ViewContextMenu.Items, keyData);
				if (item != null)
				{
					item.PerformClick();
					return true;
				}
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		private static ToolStripMenuItem _FindShortcut(ToolStripItemCollection items, Keys keyData)
		{
			foreach (ToolStripItem i in items)
			{
				ToolStripMenuItem m = i as ToolStripMenuItem;
				if (m == null || !m.Enabled)
					continue;
				if (m.ShortcutKeys == keyData || (!string.IsNullOrEmpty(m.ShortcutKeyDisplayString) && _DisplayedKeys(m.ShortcutKeyDisplayString) == keyData))
					return m;
				ToolStripMenuItem found = _FindShortcut(m.DropDownItems, keyData);
				if (found != null)
					return found;
			}
			return null;
		}

		/// <summary>
		/// The keys of a shortcut the menu shows as text only (most items of the Designer give
		/// "Ctrl+Z" and the like as display strings).
		/// </summary>
		private static Keys _DisplayedKeys(string text)
		{
			try
			{
				return (Keys)new KeysConverter().ConvertFromInvariantString(text);
			}
			catch (Exception)
			{
				return Keys.None;
			}
		}

		/// <summary>
		/// While a mode runs, typed characters are its input, not the menus' mnemonics.
		/// </summary>
		protected override bool IsInputChar(char charCode)
		{
			return CurrentEditMode != null || base.IsInputChar(charCode);
		}

		protected override bool IsInputKey(Keys keyData)
		{
			switch (keyData & Keys.KeyCode)
			{
				case Keys.Escape:
				case Keys.Enter:
				case Keys.Left:
				case Keys.Right:
				case Keys.Up:
				case Keys.Down:
					return true;
			}
			return base.IsInputKey(keyData);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			Focus();
			_MouseDownPoint = e.Location;
			_LastMousePoint = e.Location;
			_MouseMoved = false;
			if (IsViewRotate())
			{
				_Drag = MouseDrag.Rotate;
				return;
			}
			if (CurrentEditMode != null && CurrentEditMode.OnMouseDown(this, e))
			{
				_CheckEditModeReturn();
				return;
			}
			_CheckEditModeReturn();
			// What the mode left: the middle button pans, the left one selects.
			if (e.Button == MouseButtons.Middle)
				_Drag = MouseDrag.Pan;
			else if (e.Button == MouseButtons.Left)
				_Drag = MouseDrag.Window;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			_ShowCoordinates(e.Location);
			int dx = e.X - _LastMousePoint.X, dy = e.Y - _LastMousePoint.Y;
			if (Math.Abs(e.X - _MouseDownPoint.X) > 2 || Math.Abs(e.Y - _MouseDownPoint.Y) > 2)
				_MouseMoved = true;
			_LastMousePoint = e.Location;
			if (_Drag == MouseDrag.None && IsViewRotate())
				_Drag = MouseDrag.Rotate;
			if (_Drag == MouseDrag.Rotate)
			{
				ViewProjection.Rotate(dx, dy);
				RefreshView();
				return;
			}
			if (_Drag == MouseDrag.Pan)
			{
				ViewProjection.Pan(dx, dy);
				RefreshView();
				return;
			}
			if (CurrentEditMode != null)
			{
				CurrentEditMode.OnMouseMove(this, e);
				_CheckEditModeReturn();
			}
			if (_Drag == MouseDrag.Window)
				Invalidate();
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			MouseDrag drag = _Drag;
			if (drag == MouseDrag.Rotate || drag == MouseDrag.Pan)
			{
				if (MouseButtons == MouseButtons.None)
					_Drag = MouseDrag.None;
				return;
			}
			_Drag = MouseDrag.None;
			if (CurrentEditMode != null && CurrentEditMode.OnMouseUp(this, e))
			{
				_CheckEditModeReturn();
				Invalidate();
				return;
			}
			_CheckEditModeReturn();
			bool add = (ModifierKeys & (Keys.Control | Keys.Shift)) != 0;
			if (drag == MouseDrag.Window)
			{
				if (_MouseMoved)
					_SelectWindow(_WindowRectangle(), add);
				else
					_SelectAt(e.Location, add);
				return;
			}
			if (e.Button == MouseButtons.Right && CurrentEditMode == null)
			{
				ContextMenuPoint = e.Location;
				if (ElroBexUI.MainUI != null)
				{
					// a profile shown in the grid offers its holding tabs over its own entities and tabs
					ContextMenuStrip menu = ElroBexUI.MainUI.ViewContextMenus.ViewContextMenu;
					ElroBex.CAM.MOPProfile profile = ElroBexUI.MainUI.ObjectProperties.SelectedObject as ElroBex.CAM.MOPProfile;
					if (profile != null)
					{
						EntityTestResult hit = GetEntityAtViewPoint(e.Location);
						if ((hit != null && profile.DependsOnEntity(hit.EntityID.EntityID)) || profile.ScreenPointInHoldingTab(this, new Point2F(e.X, e.Y)) != null)
							menu = ElroBexUI.MainUI.ViewContextMenus.HoldingTabContextMenu;
					}
					menu.Show(this, e.Location);
				}
			}
			else if (e.Button == MouseButtons.Right && CurrentEditMode.ReturnStatus == EditMode.ReturnStatusCode.Running)
			{
				// A right click the mode leaves ends it, like Enter.
				CurrentEditMode.ReturnOK();
				_CheckEditModeReturn();
			}
		}

		/// <summary>
		/// A double click on an entity, with no mode running, starts the entity's own edit mode.
		/// </summary>
		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			base.OnMouseDoubleClick(e);
			if (e.Button != MouseButtons.Left || CurrentEditMode != null || _CADFile == null)
				return;
			Entity ent = GetPrimitiveAtPoint(e.Location);
			if (ent != null)
				CADUtils.EditEntity(ent);
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			if (CurrentEditMode != null && CurrentEditMode.OnMouseWheel(e))
			{
				_CheckEditModeReturn();
				return;
			}
			if (e.Delta == 0)
				return;
			ViewProjection.ZoomAt(Math.Pow(1.2, e.Delta / 120.0), e.Location, ClientSize);
			_ShowCoordinates(e.Location);
			RefreshView();
		}

		/// <summary>
		/// The drawing point under the mouse in the status bar.
		/// </summary>
		private void _ShowCoordinates(Point mp)
		{
			if (ElroBexUI.StatusBarCoordinates == null)
				return;
			Point3F p = ScreenToDrawing(mp);
			ElroBexUI.StatusBarCoordinates.Text = string.Format(System.Globalization.CultureInfo.InvariantCulture, "X {0:0.###}  Y {1:0.###}", p.X, p.Y);
		}

		private Rectangle _WindowRectangle()
		{
			return Rectangle.FromLTRB(Math.Min(_MouseDownPoint.X, _LastMousePoint.X), Math.Min(_MouseDownPoint.Y, _LastMousePoint.Y), Math.Max(_MouseDownPoint.X, _LastMousePoint.X), Math.Max(_MouseDownPoint.Y, _LastMousePoint.Y));
		}
		#endregion

		#region Selection
		public CADSelections Selection { get; private set; }

		public object[] SelectedEntities
		{
			get { return Selection.ToArray(); }
		}

		public bool IsSelected(Entity ent)
		{
			return Selection.Contains(ent);
		}

		private void _OnSelectionChanged()
		{
			RefreshView();
			if (SelectionChanged != null)
				SelectionChanged(this, EventArgs.Empty);
		}

		public void ClearSelections()
		{
			Selection.Clear();
			_OnSelectionChanged();
		}

		/// <summary>
		/// Adds the entity to the selection.
		/// </summary>
		public void Select(Entity ent)
		{
			if (ent != null && !Selection.Contains(ent))
				Selection.Add(ent);
			_OnSelectionChanged();
		}

		public void Select(ICollection<Entity> entities)
		{
			foreach (Entity ent in entities)
			{
				if (!Selection.Contains(ent))
					Selection.Add(ent);
			}
			_OnSelectionChanged();
		}

		public void Select(ArrayList objects)
		{
			SelectObjects(objects.ToArray());
		}

		public void SelectObjects(object[] objects)
		{
			foreach (object o in objects)
			{
				if (o != null && !Selection.Contains(o))
					Selection.Add(o);
			}
			_OnSelectionChanged();
		}

		public void SelectAllVisibleGeometry()
		{
			Selection.Clear();
			if (_CADFile != null)
			{
				foreach (Layer layer in _CADFile.Layers)
				{
					if (layer.Visible)
						Selection.AddRange(layer.Entities);
				}
			}
			_OnSelectionChanged();
		}

		public void SelectAllLayerGeometry(Layer layer)
		{
			Selection.Clear();
			if (layer != null)
				Selection.AddRange(layer.Entities);
			_OnSelectionChanged();
		}

		/// <summary>
		/// Everything on the active layer.
		/// </summary>
		public void SelectAllLayerGeometry()
		{
			SelectAllLayerGeometry(_CADFile != null ? _CADFile.ActiveLayer : null);
		}

		/// <summary>
		/// A click selects the entity under the mouse (adding to the selection when add is set,
		/// a second click on a selected one then drops it); a click on nothing clears it.
		/// </summary>
		private void _SelectAt(Point pt, bool add)
		{
			Entity ent = GetPrimitiveAtPoint(pt);
			if (!add)
				Selection.Clear();
			if (ent != null)
			{
				if (add && Selection.Contains(ent))
					Selection.Remove(ent);
				else
					Selection.Add(ent);
			}
			_OnSelectionChanged();
		}

		/// <summary>
		/// Selects the visible entities lying wholly inside the screen rectangle.
		/// </summary>
		private void _SelectWindow(Rectangle r, bool add)
		{
			if (!add)
				Selection.Clear();
			foreach (KeyValuePair<Entity, List<PointF[]>> item in _ScreenOutlines())
			{
				bool inside = item.Value.Count > 0;
				foreach (PointF[] run in item.Value)
				{
					foreach (PointF p in run)
						inside = inside && r.Contains((int)Math.Round(p.X), (int)Math.Round(p.Y));
				}
				if (inside && !Selection.Contains(item.Key))
					Selection.Add(item.Key);
			}
			_OnSelectionChanged();
		}

		/// <summary>
		/// What each visible entity paints, as screen point runs.
		/// </summary>
		private List<KeyValuePair<Entity, List<PointF[]>>> _ScreenOutlines()
		{
			List<KeyValuePair<Entity, List<PointF[]>>> result = new List<KeyValuePair<Entity, List<PointF[]>>>();
			if (_CADFile == null)
				return result;
			Display3D d = new Display3D(null);
			d.Transform = ViewTransform;
			d.Wireframe = true;
			foreach (Layer layer in _CADFile.Layers)
			{
				if (!layer.Visible)
					continue;
				foreach (Entity ent in layer.Entities)
				{
					d.ModelTransform = ent.Transform;
					d.Recorded = new List<PointF[]>();
					ent.Paint(d);
					result.Add(new KeyValuePair<Entity, List<PointF[]>>(ent, d.Recorded));
				}
			}
			return result;
		}

		public Entity GetPrimitiveAtPoint(Point pt)
		{
			Point3F nearest = Point3F.Undefined;
			return GetPrimitiveAtPoint(pt, ref nearest);
		}

		/// <summary>
		/// The visible entity drawn nearest to the point, within 5 pixels, or null; NearestVertex
		/// is the drawing point on it nearest to the mouse.
		/// </summary>
		public Entity GetPrimitiveAtPoint(Point pt, ref Point3F NearestVertex)
		{
			const double tolerance = 5.0;
			double best = tolerance;
			Entity found = null;
			PointF foundPoint = PointF.Empty;
			foreach (KeyValuePair<Entity, List<PointF[]>> item in _ScreenOutlines())
			{
				foreach (PointF[] run in item.Value)
				{
					for (int i = 0; i < run.Length; i++)
					{
						PointF a = run[i];
						PointF b = i + 1 < run.Length ? run[i + 1] : run[i];
						PointF q;
						double dist = _DistanceToSegment(pt, a, b, out q);
						if (dist <= best)
						{
							best = dist;
							found = item.Key;
							foundPoint = q;
						}
					}
				}
			}
			if (found != null)
				NearestVertex = ScreenToDrawing(foundPoint);
			return found;
		}

		private static double _DistanceToSegment(Point p, PointF a, PointF b, out PointF nearest)
		{
			double dx = b.X - a.X, dy = b.Y - a.Y;
			double l2 = dx * dx + dy * dy;
			double t = l2 > 0 ? ((p.X - a.X) * dx + (p.Y - a.Y) * dy) / l2 : 0.0;
			t = Math.Max(0.0, Math.Min(1.0, t));
			nearest = new PointF((float)(a.X + t * dx), (float)(a.Y + t * dy));
			double ex = p.X - nearest.X, ey = p.Y - nearest.Y;
			return Math.Sqrt(ex * ex + ey * ey);
		}

		public EntityTestResult GetEntityAtViewPoint(Point pt)
		{
			Point3F nearest = Point3F.Undefined;
			Entity ent = GetPrimitiveAtPoint(pt, ref nearest);
			if (ent == null)
				return null;
			return new EntityTestResult(ent, new EntityIdentifier(ent.ID), nearest);
		}
		#endregion

		#region Busy indicator
		public void StartThinking()
		{
			StartThinking(false);
		}

		/// <summary>
		/// Shows the wait cursor until the matching StopThinking.
		/// </summary>
		public void StartThinking(bool bShowCancel)
		{
			_ThinkingCount++;
			Cursor = Cursors.WaitCursor;
		}

		public void StopThinking()
		{
			if (_ThinkingCount > 0)
				_ThinkingCount--;
			if (_ThinkingCount == 0)
				Cursor = Cursors.Default;
		}

		public bool IsThinking
		{
			get { return _ThinkingCount > 0; }
		}
		#endregion
	}
}
