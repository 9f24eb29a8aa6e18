using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using ElroBex.CAD;
using ElroBex.Geom;

namespace ElroBex.CAM
{
	/// <summary>
	/// An operation read from an existing G-code file instead of generated from the drawing.
	/// </summary>
	[Serializable]
	public class MOPNCFile : MachineOp
	{
		public GCodeFile gcode;

		public MOPNCFile()
		{
		}

		/// <summary>
		/// The file's moves as toolpaths: each run of feed moves (G1, G2, G3) is one toolpath,
		/// a rapid (G0) starts the next. Coordinates are absolute (G90) or incremental (G91);
		/// arcs take their centre from I and J, relative to their start.
		/// </summary>
		public override void GenerateToolpaths(CADFile cadfile)
		{
			List<Polyline> result = new List<Polyline>();
			string filename = this.gcode == null ? null : this.gcode.FileName;
			if (string.IsNullOrEmpty(filename) || !File.Exists(filename))
			{
				this._SetToolpaths(result);
				return;
			}
			Point3F pos = new Point3F(0.0, 0.0, 0.0);
			int motion = 0;
			bool incremental = false;
			Polyline current = null;
			foreach (string raw in File.ReadAllLines(filename))
			{
				Dictionary<char, double> words = new Dictionary<char, double>();
				bool move = false;
				foreach (KeyValuePair<char, double> word in GCodeFile.Words(raw))
				{
					char letter = word.Key;
					double v = word.Value;
					if (letter == 'G')
					{
						if (v == 0 || v == 1 || v == 2 || v == 3)
							motion = (int)v;
						else if (v == 90)
							incremental = false;
						else if (v == 91)
							incremental = true;
					}
					else
					{
						words[letter] = v;
						if (letter == 'X' || letter == 'Y' || letter == 'Z')
							move = true;
					}
				}
				if (!move)
					continue;
				Point3F next = pos;
				double w;
				if (words.TryGetValue('X', out w))
					next.X = incremental ? pos.X + w : w;
				if (words.TryGetValue('Y', out w))
					next.Y = incremental ? pos.Y + w : w;
				if (words.TryGetValue('Z', out w))
					next.Z = incremental ? pos.Z + w : w;
				if (motion == 0)
				{
					current = null;
				}
				else
				{
					if (current == null)
					{
						current = new Polyline();
						current.Add(pos);
						result.Add(current);
					}
					if (motion != 1)
					{
						double ci, cj;
						words.TryGetValue('I', out ci);
						words.TryGetValue('J', out cj);
						Arc2F arc = new Arc2F(new Point2F(pos.X + ci, pos.Y + cj), (Point2F)pos, (Point2F)next, motion == 2 ? RotationDirection.CW : RotationDirection.CCW);
						PolylineItem last = current.Points[current.Points.Count - 1];
						current.Points[current.Points.Count - 1] = new PolylineItem(last.Point, arc.Bulge);
					}
					current.Add(next);
				}
				pos = next;
			}
			this._SetToolpaths(result);
		}
	}
}
