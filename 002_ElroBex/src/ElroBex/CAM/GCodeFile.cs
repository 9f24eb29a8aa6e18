using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using ElroBex.CAD;

namespace ElroBex.CAM
{
	/// <summary>
	/// A G-code file read back: its name and the drill points found in it.
	/// </summary>
	[Serializable]
	public class GCodeFile
	{
		private string _FileName;

		private List<PointList> _DrillPoints = new List<PointList>();

		public GCodeFile()
		{
		}

		public GCodeFile(string filename)
		{
			this._FileName = filename;
		}

		public string FileName
		{
			get
			{
				return this._FileName;
			}
			set
			{
				this._FileName = value;
			}
		}

		public List<PointList> DrillPoints
		{
			get
			{
				return this._DrillPoints;
			}
			set
			{
				this._DrillPoints = value;
			}
		}

		/// <summary>
		/// Reads the file named by FileName: the holes of each canned drilling cycle (G81 to G89,
		/// ended by G80 or a move) become one point list, at the cycle's depth. False, with the
		/// reason shown, when the file cannot be read.
		/// </summary>
		public bool Read()
		{
			string[] lines;
			try
			{
				lines = File.ReadAllLines(this._FileName);
			}
			catch (Exception ex)
			{
				ThisApplication.HandleException(ex);
				return false;
			}
			this._DrillPoints = new List<PointList>();
			double x = 0.0, y = 0.0, z = 0.0;
			bool incremental = false;
			PointList cycle = null;
			foreach (string raw in lines)
			{
				bool move = false, hasXY = false;
				foreach (KeyValuePair<char, double> word in Words(raw))
				{
					char letter = word.Key;
					double v = word.Value;
					switch (letter)
					{
						case 'G':
							int g = (int)Math.Round(v);
							if (g == 90)
								incremental = false;
							else if (g == 91)
								incremental = true;
							else if (g >= 81 && g <= 89)
							{
								if (cycle == null)
								{
									cycle = new PointList();
									this._DrillPoints.Add(cycle);
								}
								move = true;
							}
							else if (g == 80 || (g >= 0 && g <= 3))
								cycle = null;
							break;
						case 'X':
							x = incremental ? x + v : v;
							hasXY = true;
							break;
						case 'Y':
							y = incremental ? y + v : v;
							hasXY = true;
							break;
						case 'Z':
							z = incremental ? z + v : v;
							break;
					}
				}
				if (cycle != null && (hasXY || move))
					cycle.Add(x, y, z);
			}
			this._DrillPoints.RemoveAll(p => p.Points.Count == 0);
			return true;
		}

		/// <summary>
		/// The words of a G-code line (letter and number) in their order, comments left out.
		/// </summary>
		internal static IEnumerable<KeyValuePair<char, double>> Words(string line)
		{
			line = Regex.Replace(line, @"\([^)]*\)|;.*$", string.Empty).ToUpperInvariant();
			foreach (Match m in Regex.Matches(line, @"([A-Z])\s*([-+]?[0-9]*\.?[0-9]+)"))
			{
				yield return new KeyValuePair<char, double>(m.Groups[1].Value[0], double.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture));
			}
		}
	}
}
