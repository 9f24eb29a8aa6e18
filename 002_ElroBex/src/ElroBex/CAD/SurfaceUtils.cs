using System;
using System.IO;
using System.Windows.Forms;
using ElroBex.UI;

namespace ElroBex.CAD
{
	/// <summary>
	/// Draw > Surface menu: surfaces read from mesh, bitmap or text files.
	/// </summary>
	public static class SurfaceUtils
	{
		/// <summary>
		/// From Mesh File: an STL (ASCII or binary) or 3DS file onto the active layer.
		/// </summary>
		public static void InsertSurfaceFromSTL()
		{
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Filter = "Mesh Files (*.stl,*.3ds)|*.stl;*.3ds|" + new STLFile().FileFilter + "|" + new _3DSFile().FileFilter;
			if (dlg.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			CADFileIO io = string.Equals(Path.GetExtension(dlg.FileName), ".3ds", StringComparison.OrdinalIgnoreCase) ? (CADFileIO)new _3DSFile(dlg.FileName) : new STLFile(dlg.FileName);
			ICADView view = ElroBexUI.MainUI.ActiveView;
			try
			{
				view.StartThinking();
				ElroBexUI.MainUI.UndoBuffer.AddUndoPoint("Surface From Mesh File");
				ElroBexUI.MainUI.UndoBuffer.Add(view.CADFile.EnsureActiveLayer(true).Entities);
				if (io.ReadFile(dlg.FileName))
				{
					io.AddToDocument(view.CADFile);
				}
			}
			catch (Exception ex)
			{
				ThisApplication.HandleException(ex);
			}
			finally
			{
				view.StopThinking();
			}
			view.RefreshView();
		}

		/// <summary>
		/// From Bitmap: a height map, one point per pixel, asking the pixel size and the height of
		/// white.
		/// </summary>
		public static void InsertSurfaceFromBitmap()
		{
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Filter = "Image Files (*.bmp,*.png,*.jpg,*.gif,*.tif)|*.bmp;*.png;*.jpg;*.jpeg;*.gif;*.tif;*.tiff";
			if (dlg.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			object size = ThisApplication.PromptForValue("Pixel Size", "The distance between neighbouring pixels.", typeof(double));
			if (size == null)
			{
				return;
			}
			object height = ThisApplication.PromptForValue("Height", "The height of a white pixel; black is at 0.", typeof(double));
			if (height == null)
			{
				return;
			}
			ICADView view = ElroBexUI.MainUI.ActiveView;
			try
			{
				Surface s = new BitmapToSurface(dlg.FileName).ParseSurface((double)size, (double)height);
				ElroBexUI.MainUI.UndoBuffer.AddUndoPoint("Surface From Bitmap");
				ElroBexUI.MainUI.UndoBuffer.Add(view.CADFile.EnsureActiveLayer(true).Entities);
				view.CADFile.Add(s);
			}
			catch (Exception ex)
			{
				ThisApplication.HandleException(ex);
			}
			view.RefreshView();
		}

		/// <summary>
		/// From Text File: three "vertex x y z" lines to a face.
		/// </summary>
		public static void InsertSurfaceFromTextFile()
		{
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Filter = "Text Files (*.txt,*.stl)|*.txt;*.stl|All Files (*.*)|*.*";
			if (dlg.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			Surface[] surfaces = new TextFileToSurface(dlg.FileName).ParseSurfaces();
			if (surfaces == null)
			{
				return;
			}
			ICADView view = ElroBexUI.MainUI.ActiveView;
			ElroBexUI.MainUI.UndoBuffer.AddUndoPoint("Surface From Text File");
			ElroBexUI.MainUI.UndoBuffer.Add(view.CADFile.EnsureActiveLayer(true).Entities);
			foreach (Surface s in surfaces)
			{
				view.CADFile.Add(s);
			}
			view.RefreshView();
		}
	}
}
