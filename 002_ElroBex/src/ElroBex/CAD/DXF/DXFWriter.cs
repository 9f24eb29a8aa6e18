using System;
using System.Collections.Generic;

namespace ElroBex.CAD.DXF
{
	/// <summary>
	/// Writer of DXF drawings.
	/// </summary>
	public class DXFWriter
	{
		private ACADVersion _Version = ACADVersion.R12;

		public DXFWriter()
		{
		}

		public ACADVersion Version
		{
			get { return _Version; }
			set { _Version = value; }
		}

		public bool WriteFile(string path, IEnumerable<Entity> entities)
		{
			throw new NotImplementedException();
		}
	}
}
