using System;
using System.Collections.Generic;
using ElroBex.CAD;

namespace ElroBex.CAM
{
	/// <summary>
	/// A G-code file read back: its name and the drill points found in it.
	/// </summary>
	[Serializable]
	public class GCodeFile
	{
		private string _FileName;

		private List<PointList> _DrillPoints = new List<PointList>();

		public GCodeFile()
		{
		}

		public GCodeFile(string filename)
		{
			this._FileName = filename;
		}

		public string FileName
		{
			get
			{
				return this._FileName;
			}
			set
			{
				this._FileName = value;
			}
		}

		public List<PointList> DrillPoints
		{
			get
			{
				return this._DrillPoints;
			}
			set
			{
				this._DrillPoints = value;
			}
		}

		/// <summary>
		/// Reads the file named by FileName.
		/// </summary>
		public bool Read()
		{
			throw new NotImplementedException();
		}
	}
}
