using System;

namespace ElroBex.CAD.DXF
{
	/// <summary>
	/// Reader of DXF drawings.
	/// </summary>
	public class DXFFile : CADFileIO
	{
		public DXFFile()
		{
		}

		public DXFFile(string fullpath)
			: base(fullpath)
		{
		}

		public override string FileFilter
		{
			get { return "DXF File (*.dxf)|*.dxf"; }
		}

		public override bool ReadFile(string path)
		{
			throw new NotImplementedException();
		}

		public override bool AddToDocument(CADFile doc)
		{
			throw new NotImplementedException();
		}
	}
}
