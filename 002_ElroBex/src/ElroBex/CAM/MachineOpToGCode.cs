using System;
using ElroBex.CAD;

namespace ElroBex.CAM
{
	/// <summary>
	/// Writes the G-code of one operation to OutFile, first rebuilding its toolpaths when asked.
	/// </summary>
	public class MachineOpToGCode
	{
		private CADFile _CADFile;

		private MachineOp _MachineOp;

		private bool _RebuildToolpath;

		private string _OutFile;

		public MachineOpToGCode(CADFile cadfile, MachineOp mop, bool rebuildToolpath)
		{
			this._CADFile = cadfile;
			this._MachineOp = mop;
			this._RebuildToolpath = rebuildToolpath;
		}

		public string OutFile
		{
			get
			{
				return this._OutFile;
			}
			set
			{
				this._OutFile = value;
			}
		}

		public void GenerateGCodeFile()
		{
			throw new NotImplementedException();
		}
	}
}
