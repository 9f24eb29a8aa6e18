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
	/// the current edit mode first.
	/// </summary>
	public class CADView : UserControl, ICADView
	{
		private int _SuspendRefreshCount;

		public CADView()
		{
			Selection = new CADSelections();
			ViewProjection = new ViewProjection();
			Grid = new DrawingGrid();
		}

		#region Document and parts
		public CADFile CADFile { get; set; }
		public CBFileTreeView DrawingTree { get; set; }

		public UserControl Control
		{
			get { return this; }
		}

		public ViewProjection ViewProjection { get; private set; }
		public DrawingGrid Grid { get; private set; }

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
			throw new NotImplementedException();
		}

		public Point3F ScreenToDrawing(PointF pScreen)
		{
			throw new NotImplementedException();
		}

		public Point3F GetSnapPoint(Point mp, float tolerance)
		{
			throw new NotImplementedException();
		}

		public Point3F GetSelectionPoint(Point mp)
		{
			throw new NotImplementedException();
		}

		public void AddSnapPoint(Point3F p)
		{
			throw new NotImplementedException();
		}

		public Matrix4x4F ViewTransform
		{
			get { throw new NotImplementedException(); }
		}

		public Matrix GetGraphicsTransformMatrix()
		{
			throw new NotImplementedException();
		}

		public Matrix GetGraphicsTransformMatrix(float scale)
		{
			throw new NotImplementedException();
		}
		#endregion

		#region Drawing
		public void RefreshView()
		{
			throw new NotImplementedException();
		}

		public void RefreshView(bool repaint_edit_mode)
		{
			throw new NotImplementedException();
		}

		public void UpdateViewport()
		{
			throw new NotImplementedException();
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

		public void ZoomToFit()
		{
			throw new NotImplementedException();
		}

		public void ZoomActualSize()
		{
			throw new NotImplementedException();
		}

		public void ResetTranslations()
		{
			throw new NotImplementedException();
		}

		public bool IsViewRotate()
		{
			throw new NotImplementedException();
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
			throw new NotImplementedException();
		}

		public void SetEditMode(EditMode em, bool replaceexisting)
		{
			throw new NotImplementedException();
		}

		public void RepaintEditMode()
		{
			throw new NotImplementedException();
		}

		public void OnKeyDown(object sender, KeyEventArgs e)
		{
			throw new NotImplementedException();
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

		public void ClearSelections()
		{
			throw new NotImplementedException();
		}

		public void Select(Entity ent)
		{
			throw new NotImplementedException();
		}

		public void Select(ICollection<Entity> entities)
		{
			throw new NotImplementedException();
		}

		public void Select(ArrayList objects)
		{
			throw new NotImplementedException();
		}

		public void SelectObjects(object[] objects)
		{
			throw new NotImplementedException();
		}

		public void SelectAllVisibleGeometry()
		{
			throw new NotImplementedException();
		}

		public void SelectAllLayerGeometry(Layer layer)
		{
			throw new NotImplementedException();
		}

		public void SelectAllLayerGeometry()
		{
			throw new NotImplementedException();
		}

		public Entity GetPrimitiveAtPoint(Point pt)
		{
			throw new NotImplementedException();
		}

		public Entity GetPrimitiveAtPoint(Point pt, ref Point3F NearestVertex)
		{
			throw new NotImplementedException();
		}

		public EntityTestResult GetEntityAtViewPoint(Point pt)
		{
			throw new NotImplementedException();
		}
		#endregion

		#region Busy indicator
		public void StartThinking()
		{
			throw new NotImplementedException();
		}

		public void StartThinking(bool bShowCancel)
		{
			throw new NotImplementedException();
		}

		public void StopThinking()
		{
			throw new NotImplementedException();
		}

		public bool IsThinking
		{
			get { throw new NotImplementedException(); }
		}
		#endregion
	}
}
