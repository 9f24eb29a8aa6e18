using System;

namespace ElroBex.CAD
{
	/// <summary>
	/// Reader of STL triangle meshes (ASCII or binary) into a surface.
	/// </summary>
	public class STLFile : CADFileIO
	{
		private STLTypes _FileType = STLTypes.Unknown;

		public STLFile()
		{
		}

		public STLFile(string fullpath)
			: base(fullpath)
		{
		}

		public override string FileFilter
		{
			get { return "STL File (*.stl)|*.stl"; }
		}

		public STLTypes FileType
		{
			get { return _FileType; }
			set { _FileType = value; }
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
