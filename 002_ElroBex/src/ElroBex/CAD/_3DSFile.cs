using System;
using System.Collections.Generic;

namespace ElroBex.CAD
{
	/// <summary>
	/// Reader of 3DS meshes into surfaces.
	/// </summary>
	public class _3DSFile : CADFileIO
	{
		internal List<_3ds_mesh> Meshes = new List<_3ds_mesh>();

		public _3DSFile()
		{
		}

		public _3DSFile(string fullpath)
			: base(fullpath)
		{
		}

		public override string FileFilter
		{
			get { return "3DS File (*.3ds)|*.3ds"; }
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
