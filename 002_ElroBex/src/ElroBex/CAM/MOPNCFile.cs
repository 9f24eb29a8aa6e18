using System;

namespace ElroBex.CAM
{
	/// <summary>
	/// An operation read from an existing G-code file instead of generated from the drawing.
	/// </summary>
	[Serializable]
	public class MOPNCFile : MachineOp
	{
		public GCodeFile gcode;

		public MOPNCFile()
		{
		}
	}
}
