using System;
using System.IO;
using ElroBex.Geom;

namespace ElroBex.CAD
{
	/// <summary>
	/// Reader of STL triangle meshes (ASCII or binary) into a surface.
	/// </summary>
	public class STLFile : CADFileIO
	{
		private STLTypes _FileType = STLTypes.Unknown;
		private Surface _Surface;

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

		/// <summary>
		/// A binary file is one whose length is 84 bytes plus 50 per triangle counted at byte 80;
		/// any other file is read as ASCII (its "vertex x y z" lines, three to a face).
		/// </summary>
		public override bool ReadFile(string path)
		{
			FullPath = path;
			_Surface = null;
			_FileType = GetFileType(path);
			if (_FileType == STLTypes.Binary)
			{
				_Surface = ReadBinary(path);
			}
			else
			{
				Surface[] surfaces = new TextFileToSurface(path).ParseSurfaces();
				if (surfaces != null && surfaces.Length > 0)
				{
					_Surface = surfaces[0];
				}
			}
			return _Surface != null && _Surface.Faces.Length > 0;
		}

		/// <summary>
		/// Adds the surface read to the active layer.
		/// </summary>
		public override bool AddToDocument(CADFile doc)
		{
			if (_Surface == null || _Surface.Faces.Length == 0)
			{
				return false;
			}
			doc.Add(_Surface);
			_Surface = null;
			return true;
		}

		private static STLTypes GetFileType(string path)
		{
			using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
			{
				if (fs.Length < 84)
				{
					return STLTypes.Ascii;
				}
				BinaryReader reader = new BinaryReader(fs);
				fs.Seek(80, SeekOrigin.Begin);
				uint count = reader.ReadUInt32();
				return fs.Length == 84L + 50L * count ? STLTypes.Binary : STLTypes.Ascii;
			}
		}

		/// <summary>
		/// Each triangle record: normal, three vertices (12 floats), 2 attribute bytes.
		/// </summary>
		private static Surface ReadBinary(string path)
		{
			Surface surface = new Surface();
			using (BinaryReader reader = new BinaryReader(new FileStream(path, FileMode.Open, FileAccess.Read)))
			{
				reader.BaseStream.Seek(80, SeekOrigin.Begin);
				uint count = reader.ReadUInt32();
				TriangleFace[] faces = new TriangleFace[count];
				for (int i = 0; i < count; i++)
				{
					reader.BaseStream.Seek(12, SeekOrigin.Current);
					for (int j = 0; j < 3; j++)
					{
						float x = reader.ReadSingle();
						float y = reader.ReadSingle();
						float z = reader.ReadSingle();
						surface.Points.Add(new Point3F(x, y, z));
					}
					faces[i] = new TriangleFace(3 * i, 3 * i + 1, 3 * i + 2);
					reader.ReadUInt16();
				}
				surface.Faces = faces;
			}
			return surface;
		}
	}
}
