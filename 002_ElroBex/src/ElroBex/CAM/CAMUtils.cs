using System;
using System.Collections.Generic;
using ElroBex.CAD;
using ElroBex.UI;
using ElroBex.Util;

namespace ElroBex.CAM
{
	/// <summary>
	/// The machining commands of the menus: generating toolpaths, writing G-code, parts and the
	/// machining origin.
	/// </summary>
	public static class CAMUtils
	{
		/// <summary>
		/// The full name of the G-code file to write for the requested name; null when the user
		/// cancels.
		/// </summary>
		public static string GetMainGCodeFilename(string requested, bool prompt)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Adds the operation, on the entities selected in the view, to the active part of the
		/// drawing (to the drawing's own operations when there is none), named after its kind,
		/// with the active CAM style applied; an undo step.
		/// </summary>
		public static void InsertMachineOp(ICADView view, MachineOp mop)
		{
			CADFile doc = view.CADFile;
			MOPFromGeometry g = mop as MOPFromGeometry;
			if (g != null)
			{
				List<int> ids = new List<int>();
				foreach (object o in view.SelectedEntities)
				{
					if (o is Entity)
						ids.Add(((Entity)o).ID);
				}
				g.PrimitiveIds = ids.ToArray();
			}
			if (ElroBexUI.ActiveCAMTemplate != null)
				ElroBexUI.ActiveCAMTemplate.ApplyTemplateToMOP(mop);
			MachineOpCollection ops = doc.ActivePart != null ? doc.ActivePart.MachineOps : doc.MachineOps;
			string kind = mop.GetType().Name.Substring(3);
			int n = 1;
			while (_HasName(ops, kind + n))
				n++;
			mop.Name = kind + n;
			if (ElroBexUI.MainUI != null)
			{
				ElroBexUI.MainUI.UndoBuffer.AddUndoPoint(TextTranslation.Translate("Insert machining operation"));
				ElroBexUI.MainUI.UndoBuffer.Add(ops);
			}
			ops.Add(mop);
			doc.OnModified();
			if (view.DrawingTree != null)
				view.DrawingTree.RefreshTree();
			if (ElroBexUI.MainUI != null)
				ElroBexUI.MainUI.ObjectProperties.SelectedObject = mop;
			view.RefreshView();
		}

		private static bool _HasName(MachineOpCollection ops, string name)
		{
			foreach (MachineOp m in ops)
			{
				if (m.Name == name)
					return true;
			}
			return false;
		}

		/// <summary>
		/// The operations of the drawing and of its active part.
		/// </summary>
		private static List<MachineOp> _AllOps(CADFile doc)
		{
			List<MachineOp> mops = new List<MachineOp>(doc.MachineOps);
			if (doc.ActivePart != null)
				mops.AddRange(doc.ActivePart.MachineOps);
			return mops;
		}

		/// <summary>
		/// Generates the toolpaths of every enabled operation of the drawing.
		/// </summary>
		public static void GenerateToolpaths(ICADView view)
		{
			GenerateToolpaths(view, _AllOps(view.CADFile));
		}

		/// <summary>
		/// Generates the toolpaths of the enabled operations of the enabled parts.
		/// </summary>
		public static void GenerateToolpaths(ICADView view, List<CAMPart> parts)
		{
			List<MachineOp> mops = new List<MachineOp>();
			foreach (CAMPart part in parts)
			{
				if (part.Enabled)
					mops.AddRange(part.MachineOps);
			}
			GenerateToolpaths(view, mops);
		}

		/// <summary>
		/// Generates the toolpaths of the given operations that are enabled, then shows them.
		/// </summary>
		public static void GenerateToolpaths(ICADView view, List<MachineOp> mops)
		{
			view.StartThinking();
			try
			{
				foreach (MachineOp mop in mops)
				{
					if (mop.Enabled)
						mop.GenerateToolpaths(view.CADFile);
				}
			}
			finally
			{
				view.StopThinking();
			}
			view.RefreshView();
		}

		public static void GenerateGCodeOutput(ICADView view)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Writes the G-code of one part or of one operation; the other argument is null.
		/// </summary>
		public static void GenerateGCodeOutput(ICADView view, CAMPart part, MachineOp mop)
		{
			throw new NotImplementedException();
		}

		public static void SetMachiningOrigin(MachiningOptions options)
		{
			throw new NotImplementedException();
		}

		public static void SetMachiningOrigin(CAMPart part)
		{
			throw new NotImplementedException();
		}

		public static void ToolpathsToGeometry(ICADView view)
		{
			throw new NotImplementedException();
		}

		public static void ToolpathsToGeometry(ICADView view, CAMPart part)
		{
			throw new NotImplementedException();
		}

		public static void ToolpathsToGeometry(ICADView view, MachineOp mop)
		{
			throw new NotImplementedException();
		}

		public static void BrowseGCodeFolder(MachiningOptions options)
		{
			throw new NotImplementedException();
		}

		public static void EditGCode(MachiningOptions options)
		{
			throw new NotImplementedException();
		}

		public static void CreatePart(ICADView view)
		{
			throw new NotImplementedException();
		}

		public static void DeletePart(ICADView view, CAMPart part)
		{
			throw new NotImplementedException();
		}

		public static void ExportToolpathsToDXF(ICADView view, CAMPart part)
		{
			throw new NotImplementedException();
		}

		public static void NestToPointList(ICADView view, CAMPart part)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// The operation may be null.
		/// </summary>
		public static void SetStartPoint(MachineOp mop)
		{
			throw new NotImplementedException();
		}

		public static void SpeedsAndFeedsCalculator(ICADView view, MachineOp mop)
		{
			throw new NotImplementedException();
		}

		public static void DeleteMachineOp(ICADView view, List<MachineOp> mops)
		{
			throw new NotImplementedException();
		}
	}
}
