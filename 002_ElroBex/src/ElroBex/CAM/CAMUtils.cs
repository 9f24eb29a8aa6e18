using System;
using System.Collections.Generic;
using ElroBex.UI;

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

		public static void GenerateToolpaths(ICADView view)
		{
			throw new NotImplementedException();
		}

		public static void GenerateToolpaths(ICADView view, List<CAMPart> parts)
		{
			throw new NotImplementedException();
		}

		public static void GenerateToolpaths(ICADView view, List<MachineOp> mops)
		{
			throw new NotImplementedException();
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
