using System;

namespace ElroBex.CAD
{
	/// <summary>
	/// Draw > Points menu: point lists made from geometry or read from a text file.
	/// </summary>
	public static class PointListUtils
	{
		public static void InsertPointlistFromGeometry()
		{
			throw new NotImplementedException();
		}

		public static void InsertPointlistFromGeometrySteps()
		{
			throw new NotImplementedException();
		}

		public static void InsertPointlistFillGeometry(bool offset)
		{
			throw new NotImplementedException();
		}

		public static void CreatePointlistFromCenters()
		{
			throw new NotImplementedException();
		}

		public static void CreatePointlistFromExtrema()
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// From Text File: the points a pattern (asked for by TextFileToPointList) finds in the
		/// file, as one point list on the active layer.
		/// </summary>
		public static void InsertPointListFromTextFile()
		{
			System.Windows.Forms.OpenFileDialog dlg = new System.Windows.Forms.OpenFileDialog();
			dlg.Filter = "Text Files (*.txt,*.csv)|*.txt;*.csv|All Files (*.*)|*.*";
			if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
			{
				return;
			}
			PointList pl = new TextFileToPointList(dlg.FileName).ParsePoints();
			if (pl == null)
			{
				return;
			}
			ElroBex.UI.ICADView view = ElroBex.UI.ElroBexUI.MainUI.ActiveView;
			ElroBex.UI.ElroBexUI.MainUI.UndoBuffer.AddUndoPoint("Points From Text File");
			ElroBex.UI.ElroBexUI.MainUI.UndoBuffer.Add(view.CADFile.EnsureActiveLayer(true).Entities);
			view.CADFile.Add(pl);
			view.RefreshView();
		}
	}
}
