using System;
using System.Collections.Generic;
using System.IO;

namespace ElroBex.CAD
{
	/// <summary>
	/// Base of the readers that add the contents of another file format to a drawing. The static
	/// part is the list of readers the program opens files with, chosen by file extension.
	/// </summary>
	public class CADFileIO
	{
		private static readonly List<Type> _Handlers = new List<Type>
		{
			typeof(ElroBex.CAD.IO.STEPFile),
			typeof(ElroBex.CAD.DXF.DXFFile)
		};

		private string _FullPath;

		public CADFileIO()
		{
		}

		public CADFileIO(string fullpath)
		{
			_FullPath = fullpath;
		}

		public string FullPath
		{
			get { return _FullPath; }
			set { _FullPath = value; }
		}

		/// <summary>
		/// Open-dialog filter of this format, as "label|pattern;pattern".
		/// </summary>
		public virtual string FileFilter
		{
			get { return string.Empty; }
		}

		/// <summary>
		/// Reads the file; a reader that reads nothing returns false.
		/// </summary>
		public virtual bool ReadFile(string path)
		{
			return false;
		}

		/// <summary>
		/// Adds what ReadFile read to doc; false when nothing was added.
		/// </summary>
		public virtual bool AddToDocument(CADFile doc)
		{
			return false;
		}

		/// <summary>
		/// True when the extension of path matches one of the patterns of FileFilter.
		/// </summary>
		public bool CanRead(string path)
		{
			string ext = Path.GetExtension(path);
			if (string.IsNullOrEmpty(ext))
			{
				return false;
			}
			string[] parts = FileFilter.Split('|');
			for (int i = 1; i < parts.Length; i += 2)
			{
				foreach (string pattern in parts[i].Split(';'))
				{
					if (string.Equals(Path.GetExtension(pattern.Trim()), ext, StringComparison.OrdinalIgnoreCase))
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Reader types the program opens files with; each has a parameterless constructor.
		/// </summary>
		public static IList<Type> Handlers
		{
			get { return _Handlers.AsReadOnly(); }
		}

		public static void RegisterHandler(Type handler)
		{
			if (!typeof(CADFileIO).IsAssignableFrom(handler))
			{
				throw new ArgumentException(handler.FullName + " is not a CADFileIO", "handler");
			}
			if (!_Handlers.Contains(handler))
			{
				_Handlers.Add(handler);
			}
		}

		/// <summary>
		/// The filters of all registered readers, joined for an open dialog.
		/// </summary>
		public static string FileFilters
		{
			get
			{
				List<string> filters = new List<string>();
				foreach (Type t in _Handlers)
				{
					filters.Add(((CADFileIO)Activator.CreateInstance(t)).FileFilter);
				}
				return string.Join("|", filters);
			}
		}

		/// <summary>
		/// A new reader for path chosen by its extension, with FullPath set; null when no
		/// registered reader takes that extension.
		/// </summary>
		public static CADFileIO CreateHandler(string path)
		{
			foreach (Type t in _Handlers)
			{
				CADFileIO io = (CADFileIO)Activator.CreateInstance(t);
				if (io.CanRead(path))
				{
					io.FullPath = path;
					return io;
				}
			}
			return null;
		}

		/// <summary>
		/// File > Open and the command line for a file that is not a drawing: reads path with the
		/// registered reader its extension names and adds what it read to doc. False when no
		/// reader takes the extension or nothing was added; the reader's exceptions (a malformed
		/// file) propagate.
		/// </summary>
		public static bool ImportFile(string path, CADFile doc)
		{
			CADFileIO io = CreateHandler(path);
			if (io == null)
			{
				return false;
			}
			return io.ReadFile(path) && io.AddToDocument(doc);
		}
	}
}
