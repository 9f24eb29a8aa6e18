using System;
using System.IO;

namespace ElroBex.Library
{
	/// <summary>
	/// The naming rules the libraries and library folders share.
	/// </summary>
	internal static class LibraryNames
	{
		/// <summary>
		/// The base name if it is not taken, else the base name followed by the first free number.
		/// </summary>
		internal static string Unique(string basename, Predicate<string> taken)
		{
			if (!taken(basename))
				return basename;
			for (int i = 1; ; i++)
			{
				string name = basename + i;
				if (!taken(name))
					return name;
			}
		}

		/// <summary>
		/// Gives the library file the new name in its folder; false when a file of that name is
		/// there already.
		/// </summary>
		internal static bool RenameFile(ref string fileName, string newname)
		{
			if (string.IsNullOrEmpty(newname))
				return false;
			string file = Path.Combine(Path.GetDirectoryName(fileName) ?? string.Empty, newname + Path.GetExtension(fileName));
			if (File.Exists(fileName))
			{
				if (File.Exists(file))
					return false;
				File.Move(fileName, file);
			}
			fileName = file;
			return true;
		}
	}
}
