// Stand-in for the outside cutting simulators CutViewer Mill (CutViewer_Mill.exe) and CutViewer
// Turn (CutViewer_Turn.exe), which the CutViewer plug-in starts with one argument, the G-code file
// in quotes, from the simulator's own folder. It simulates nothing: it reads the file and reports
// what it holds (lines, moves, extents of the move end points, tool changes) on its output and
// in <program name>.report.txt in the folder it was started in.

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

namespace CutViewerStandIn
{
    internal static class Simulator
    {
        private static readonly Regex Word = new Regex(@"([A-Za-z])\s*([-+]?[0-9]*\.?[0-9]+)");

        private static int Main(string[] args)
        {
            string name = Assembly.GetExecutingAssembly().GetName().Name;
            StringBuilder report = new StringBuilder();
            report.AppendLine(name + " (stand-in)");
            report.AppendLine("Working folder: " + Environment.CurrentDirectory);
            report.AppendLine("Arguments: " + args.Length);
            int result = 0;
            if (args.Length != 1)
            {
                report.AppendLine("Expected one argument, the G-code file.");
                result = 1;
            }
            else if (!File.Exists(args[0]))
            {
                report.AppendLine("File: " + args[0]);
                report.AppendLine("The file does not exist.");
                result = 1;
            }
            else
            {
                report.AppendLine("File: " + args[0]);
                Read(args[0], report);
            }
            Console.Write(report.ToString());
            try
            {
                File.WriteAllText(name + ".report.txt", report.ToString());
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
            }
            return result;
        }

        private static void Read(string file, StringBuilder report)
        {
            int lines = 0;
            int[] moves = new int[4];
            int motion = -1;
            bool incremental = false;
            string units = "not set";
            int tool = 0;
            List<int> toolChanges = new List<int>();
            double[] pos = new double[3];
            double[] min = { double.MaxValue, double.MaxValue, double.MaxValue };
            double[] max = { double.MinValue, double.MinValue, double.MinValue };

            foreach (string raw in File.ReadLines(file))
            {
                lines++;
                // Comments in brackets or after a semicolon carry nothing to simulate.
                string line = Regex.Replace(raw, @"\([^)]*\)", " ");
                int semi = line.IndexOf(';');
                if (semi >= 0)
                    line = line.Substring(0, semi);

                bool axisWord = false;
                double?[] target = new double?[3];
                foreach (Match m in Word.Matches(line))
                {
                    char letter = char.ToUpperInvariant(m.Groups[1].Value[0]);
                    double value = double.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture);
                    switch (letter)
                    {
                        case 'G':
                            if (value >= 0 && value <= 3 && value == Math.Floor(value))
                                motion = (int)value;
                            else if (value == 90)
                                incremental = false;
                            else if (value == 91)
                                incremental = true;
                            else if (value == 20)
                                units = "inch";
                            else if (value == 21)
                                units = "mm";
                            break;
                        case 'T':
                            tool = (int)value;
                            break;
                        case 'M':
                            if (value == 6)
                                toolChanges.Add(tool);
                            break;
                        case 'X':
                        case 'Y':
                        case 'Z':
                            target[letter - 'X'] = value;
                            axisWord = true;
                            break;
                    }
                }
                if (!axisWord || motion < 0)
                    continue;
                moves[motion]++;
                for (int i = 0; i < 3; i++)
                {
                    if (target[i].HasValue)
                        pos[i] = incremental ? pos[i] + target[i].Value : target[i].Value;
                    min[i] = Math.Min(min[i], pos[i]);
                    max[i] = Math.Max(max[i], pos[i]);
                }
            }

            report.AppendLine("Lines: " + lines);
            report.AppendLine("Rapid moves (G0): " + moves[0]);
            report.AppendLine("Feed moves (G1): " + moves[1]);
            report.AppendLine("Arc moves (G2/G3): " + moves[2] + "/" + moves[3]);
            report.AppendLine("Units: " + units);
            report.AppendLine("Tool changes: " + toolChanges.Count + (toolChanges.Count > 0 ? " (T" + string.Join(", T", toolChanges) + ")" : ""));
            if (moves[0] + moves[1] + moves[2] + moves[3] > 0)
            {
                string[] axes = { "X", "Y", "Z" };
                for (int i = 0; i < 3; i++)
                    report.AppendLine(string.Format(CultureInfo.InvariantCulture, "Extent {0}: {1:0.###} to {2:0.###}", axes[i], min[i], max[i]));
            }
        }
    }
}
