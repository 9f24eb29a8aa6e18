/*
 * Builds one triangulated surface from a text file by reading every line that starts with "vertex"
 * and three numbers, and grouping each run of three vertices into a face. Any exception is logged
 * and yields null instead of an array.
 */
using ElroBex.Geom;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
namespace ElroBex.CAD
{
	internal class TextFileToSurface
	{
		protected string _filename;
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TextFileToSurface(string filename)
		{
			_filename = filename;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Surface[] ParseSurfaces()
		{
			try
			{
				Surface surface = new Surface();
				List<TriangleFace> list = new List<TriangleFace>();
				using (StreamReader streamReader = new StreamReader(_filename))
				{
					string text = streamReader.ReadToEnd();
					// Matches an optional sign, at least one digit, an optional dot and fraction,
					// and an optional exponent, e.g. "-1.5e3"; a value written as ".5" does not
					// match.
					string text2 = "([-+]?[0-9]+\\.?[0-9]*(?:[eE][-+]?[0-9]+)?)";
					// Multiline makes ^ match at each line start, and IgnoreCase also accepts
					// "VERTEX".
					Regex regex = new Regex("^\\s*vertex\\s*{double}\\s+{double}\\s+{double}".Replace("{double}", text2), RegexOptions.IgnoreCase | RegexOptions.Multiline);
					MatchCollection matchCollection = regex.Matches(text);
					foreach (Match match in matchCollection)
					{
						// InvariantCulture keeps '.' as the decimal separator whatever the machine
						// locale.
						double x = (double.Parse(match.Groups[1].ToString(), CultureInfo.InvariantCulture));
						double y = (double.Parse(match.Groups[2].ToString(), CultureInfo.InvariantCulture));
						double z = (double.Parse(match.Groups[3].ToString(), CultureInfo.InvariantCulture));
						surface.Points.Add(new Point3F(x, y, z));
						// After the sixth point the face is (3,4,5); one or two trailing points
						// stay in Points but form no face.
						if (surface.Points.Count % 3 == 0)
						{
							list.Add(new TriangleFace(surface.Points.Count - 3, surface.Points.Count - 2, surface.Points.Count - 1));
						}
					}
					surface.Faces = list.ToArray();
					return new Surface[1]
					{
						surface
					};
				}
			}
			catch (Exception exception)
			{
				ThisApplication.AddLogMessage(exception.Message);
				return null;
			}
		}
	}
}
