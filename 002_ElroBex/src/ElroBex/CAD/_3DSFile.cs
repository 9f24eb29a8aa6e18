using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using ElroBex.Geom;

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

		/// <summary>
		/// Reads the triangle meshes (object chunk 0x4000 with its 0x4100 mesh: vertices 0x4110,
		/// faces 0x4120 with their materials 0x4130, local matrix 0x4160); other chunks are passed.
		/// </summary>
		public override bool ReadFile(string path)
		{
			FullPath = path;
			Meshes.Clear();
			using (BinaryReader reader = new BinaryReader(new FileStream(path, FileMode.Open, FileAccess.Read)))
			{
				_3ds_chunk main = ReadChunk(reader);
				if (main.tag != 0x4D4D)
				{
					throw new FormatException("3DS: not a 3DS file");
				}
				ReadChunks(reader, main.end, null);
			}
			return Meshes.Count > 0;
		}

		/// <summary>
		/// One surface per mesh with faces, on the active layer, named as the mesh.
		/// </summary>
		public override bool AddToDocument(CADFile doc)
		{
			bool added = false;
			foreach (_3ds_mesh mesh in Meshes)
			{
				if (mesh.vertex == null || mesh.face == null || mesh.face.Length == 0)
				{
					continue;
				}
				Surface s = new Surface();
				s.Name = mesh.name;
				s.Points.AddRange(mesh.vertex);
				TriangleFace[] faces = new TriangleFace[mesh.face.Length];
				for (int i = 0; i < faces.Length; i++)
				{
					faces[i] = new TriangleFace(mesh.face[i].a, mesh.face[i].b, mesh.face[i].c);
				}
				s.Faces = faces;
				doc.Add(s);
				added = true;
			}
			Meshes.Clear();
			return added;
		}

		private static _3ds_chunk ReadChunk(BinaryReader reader)
		{
			_3ds_chunk c = new _3ds_chunk();
			c.start = reader.BaseStream.Position;
			c.tag = reader.ReadUInt16();
			c.length = reader.ReadUInt32();
			c.end = c.start + c.length;
			return c;
		}

		private static string ReadName(BinaryReader reader)
		{
			StringBuilder sb = new StringBuilder();
			byte b;
			while ((b = reader.ReadByte()) != 0)
			{
				sb.Append((char)b);
			}
			return sb.ToString();
		}

		private void ReadChunks(BinaryReader reader, long end, _3ds_mesh mesh)
		{
			while (reader.BaseStream.Position + 6 <= end)
			{
				_3ds_chunk c = ReadChunk(reader);
				switch (c.tag)
				{
					case 0x3D3D: // editor
					case 0x4100: // triangle mesh
						ReadChunks(reader, c.end, mesh);
						break;
					case 0x4000: // object
						{
							_3ds_mesh m = new _3ds_mesh(ReadName(reader));
							Meshes.Add(m);
							ReadChunks(reader, c.end, m);
						}
						break;
					case 0x4110: // vertices
						if (mesh != null)
						{
							int n = reader.ReadUInt16();
							mesh.vertex = new Point3F[n];
							for (int i = 0; i < n; i++)
							{
								float x = reader.ReadSingle();
								float y = reader.ReadSingle();
								float z = reader.ReadSingle();
								mesh.vertex[i] = new Point3F(x, y, z);
							}
						}
						break;
					case 0x4120: // faces, then their material groups
						if (mesh != null)
						{
							int n = reader.ReadUInt16();
							mesh.face = new _3ds_face[n];
							for (int i = 0; i < n; i++)
							{
								mesh.face[i].a = reader.ReadUInt16();
								mesh.face[i].b = reader.ReadUInt16();
								mesh.face[i].c = reader.ReadUInt16();
								reader.ReadUInt16();
							}
							List<_3ds_material> mtl = new List<_3ds_material>();
							while (reader.BaseStream.Position + 6 <= c.end)
							{
								_3ds_chunk sub = ReadChunk(reader);
								if (sub.tag == 0x4130)
								{
									_3ds_material m = new _3ds_material();
									m.name = ReadName(reader);
									m.faces = new int[reader.ReadUInt16()];
									for (int i = 0; i < m.faces.Length; i++)
									{
										m.faces[i] = reader.ReadUInt16();
									}
									mtl.Add(m);
								}
								reader.BaseStream.Seek(sub.end, SeekOrigin.Begin);
							}
							mesh.mtl = mtl.ToArray();
						}
						break;
					case 0x4160: // local axes: 3 axis vectors and the origin
						if (mesh != null)
						{
							float[] v = new float[12];
							for (int i = 0; i < 12; i++)
							{
								v[i] = reader.ReadSingle();
							}
							mesh.matrix = new Matrix4x4F(v[0], v[1], v[2], 0, v[3], v[4], v[5], 0, v[6], v[7], v[8], 0, v[9], v[10], v[11], 1);
						}
						break;
				}
				reader.BaseStream.Seek(c.end, SeekOrigin.Begin);
			}
		}
	}
}
