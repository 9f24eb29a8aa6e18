/*
 * Turns paths into full paths against a base folder, and turns full paths back into paths relative
 * to a base folder. Full resolution expands environment variables and placeholder tokens, then
 * joins an unrooted path to a CAD file's folder, a given rooted folder or the executing assembly's
 * folder. The relative form adds a trailing separator to the base and removes that base from the
 * start of the path when it matches.
 */
namespace ElroBex.CAD
{
    using System;
    using System.IO;
    using System.Reflection;

    public class FileUtils
    {
        /// <summary>
        /// Uses only the CAD file's folder, with no token expansion; a file with no name leaves the
        /// path unchanged.
        /// </summary>
        public static string GetFullPath(CADFile cadfile, string path)
        {
            if (!Path.IsPathRooted(path))
            {
                if ((cadfile.Filename != null) && (cadfile.Filename.Length > 0))
                {
                    FileInfo info = new FileInfo(cadfile.Filename);
                    return Path.Combine(info.DirectoryName, path);
                }
            }
            return path;
        }

        public static string GetFullPath(string path)
        {
            // The cast selects the string overload, so the assembly's folder becomes the base.
            return GetFullPath((string)null, path);
        }

        public static string GetFullPath(string rootpath, string path)
        {
            if (path == null)
            {
                path = "";
            }
            else
            {
                path = Environment.ExpandEnvironmentVariables(path);
                path = path.Replace("${comcommondata}", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
                path = path.Replace("${userappdata}", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
                path = path.Replace("{$common}", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
            }
            if (!Path.IsPathRooted(path))
            {
                // An empty or unrooted base is resolved under the assembly folder by a recursive
                // call whose base is rooted, so it recurses only once; a null base becomes ""
                // there and yields the assembly folder itself.
                if (((rootpath == null) || (rootpath.Length == 0)) || !Path.IsPathRooted(rootpath))
                {
                    string directoryName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                    rootpath = GetFullPath(directoryName, rootpath);
                }
                else
                {
                    rootpath = Environment.ExpandEnvironmentVariables(rootpath);
                    rootpath = rootpath.Replace("${comcommondata}", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
                    rootpath = rootpath.Replace("${userappdata}", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
                }
                if ((rootpath != null) && (rootpath.Length > 0))
                {
                    return Path.Combine(rootpath, path);
                }
            }
            return path;
        }

        public static string GetRelativePath(CADFile cadfile, string path)
        {
            if ((cadfile != null) && (cadfile.Filename != null))
            {
                if (cadfile.Filename.Length > 0)
                {
                    FileInfo info = new FileInfo(cadfile.Filename);
                    return GetRelativePath(info.DirectoryName, path);
                }
            }
            return path;
        }

        public static string GetRelativePath(string rootpath, string path)
        {
            if (((rootpath == null) || (rootpath.Length == 0)) || !Path.IsPathRooted(rootpath))
            {
                string directoryName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                rootpath = GetFullPath(directoryName, rootpath);
            }
            if ((rootpath != null) && (rootpath.Length > 0))
            {
                // The separator stops a base of "C:\a" from matching "C:\ab\x"; with "C:\a\", the
                // path "C:\a\b.txt" becomes "b.txt".
                if (!rootpath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    rootpath = rootpath + Path.DirectorySeparatorChar.ToString();
                }
                // The match ignores case; a path outside the base is returned unchanged.
                if (path.StartsWith(rootpath, StringComparison.CurrentCultureIgnoreCase))
                {
                    path = path.Remove(0, rootpath.Length);
                }
            }
            return path;
        }
    }
}
