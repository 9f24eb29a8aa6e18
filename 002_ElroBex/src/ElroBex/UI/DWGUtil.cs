/*
 * Contracts for a drawing view and two small UI helpers. ICADView is how edit modes and other code
 * reach a view for coordinate conversion, snapping, refresh, edit modes, selection, zoom and hit
 * tests; CADView is its GDI+ implementation. IContextMenu exposes a context menu strip, and
 * IFindTextControl exposes a text surface with a selection.
 */
namespace ElroBex.UI
{
	using System.Collections;
	using System.Drawing;
	using System.Windows.Forms;

	using ElroBex.CAD;
	using ElroBex.Geom;
	using ElroBex.Util;
	using System.Collections.Generic;
	using ElroBex.Values;

	public interface ICADView
	{
		PointF DrawingToScreen(Point3F pDrawing);
		Point3F ScreenToDrawing(PointF pScreen);
		/// <summary>
		/// In CADView, object snap points win over grid snap, the tolerance is in screen pixels,
		/// and GetSelectionPoint calls this with a tolerance of 5.
		/// </summary>
		Point3F GetSnapPoint(Point mp, float tolerance);
		Point3F GetSelectionPoint(Point mp);
		void AddSnapPoint(Point3F p);

		void OnKeyDown(object sender, KeyEventArgs e);

		void RefreshView();
		void RefreshView(bool repaint_edit_mode);
		void UpdateViewport();

		void RepaintEditMode();
		void SetEditMode(EditMode em);
		void SetEditMode(EditMode em, bool replaceexisting);
		EditMode CurrentEditMode { get; set; }
		Point ContextMenuPoint { get; }

		CADFile CADFile { get; set; }
		CBFileTreeView DrawingTree { get; set; }
		UserControl Control { get; }

		void AddControl(Control c);
		void RemoveControl(Control c);

		/// <summary>
		/// These calls nest: in CADView, each SuspendRefresh needs a matching ResumeRefresh, and
		/// the view redraws only when the count falls back to zero.
		/// </summary>
		void SuspendRefresh();
		void ResumeRefresh();

		void ClearSelections();
		void Select(Entity ent);
		void Select(ICollection<Entity> entities);
		void Select(ArrayList objects);
		void SelectObjects(object[] objects);
		bool IsSelected(Entity ent);
		void SelectAllVisibleGeometry();
		void SelectAllLayerGeometry(Layer layer);
		void SelectAllLayerGeometry();

		ViewProjection ViewProjection { get; }
		void ZoomToFit();
		void ZoomActualSize();
		void ResetTranslations();
		DrawingGrid Grid { get;  }
		object[] SelectedEntities { get; }

		CADSelections Selection { get; }

		/// <summary>
		/// These are counted the same way; CADView shows the wait cursor until the last
		/// StopThinking.
		/// </summary>
		void StartThinking();
		void StartThinking(bool bShowCancel);
		void StopThinking();
		bool IsThinking { get; }

		Entity GetPrimitiveAtPoint(Point pt);
		Entity GetPrimitiveAtPoint(Point pt, ref Point3F NearestVertex);
		EntityTestResult GetEntityAtViewPoint(Point pt);
		bool IsViewRotate();

		Matrix4x4F ViewTransform { get; }
		System.Drawing.Drawing2D.Matrix GetGraphicsTransformMatrix();
		System.Drawing.Drawing2D.Matrix GetGraphicsTransformMatrix(float scale);
	}

	interface IContextMenu
	{
		ContextMenuStrip ContextMenu { get; }
	}

	public interface IFindTextControl
	{
		string Text { get; set; }
		string SelectedText { get; set; }
		int SelectionStart { get; set; }

		bool Focus();
		void Select(int start, int length);
	}
}
