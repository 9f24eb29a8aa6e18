/*
 * Reads 3D points from a text file by running a user-supplied regular expression over the whole
 * file and turning the first two or three capture groups of each match into X, Y and an optional
 * Z. The pattern comes from the application prompt, which is seeded with a default when its
 * history is empty, and two fixed substrings are removed from it before it is compiled. A null
 * prompt result, a match with too few groups, any exception, or no matches at all ends with null.
 * The view's busy indicator is started and stopped around the work.
 */
using System;
using System.Globalization;
using System.IO;
using ElroBex.CAD;
using ElroBex.Geom;
using System.Text.RegularExpressions;
using ElroBex;

namespace App.Import
{
    class PointFileReader
    {

        protected string filePath;

        public PointFileReader(string filename)
        {
            this.filePath = filename;
        }

        /// <summary>
        /// Match a map file and create a PointList
        /// </summary>
        /// <returns>null if no points found else a PointList</returns>
        public PointList ReadPoints()
        {
            try
            {
                PointList points_list = new PointList();

                // Prompt user for regular expression string
                string old_pattern = ThisApplication.GetPromptHistory("mmpointmatch");
                // The history is seeded only when nothing is stored, so a pattern entered earlier
                // is offered again on the next import.
                if (old_pattern == null || old_pattern.Length == 0)
                    ThisApplication.SetPromptHistory("mmpointmatch", ag.be("XABzACoAewAkAGYAfQAsAHsAJABmAH0ALAB7ACQAZgB9AA=="));

                object obj = ThisApplication.PromptForValue("mmpointmatch",
                    ag.be("VABoAGkAcwAgAGkAcwAgAGEAIAByAGUAZwB1AGwAYQByACAAZQB4AHAAcgBlAHMAcwBpAG8AbgAgAHQAaABhAHQAIABkAGUAZgBpAG4AZQBzACAAdABoAGUAIABwAG8AaQBuAHQAIABmAG8AcgBtAGEAdAAuAA0ACgB7ACQAZgB9ACAAaQBzACAAYQAgAG0AYQBjAHIAbwAgAGYAbwByACAAYQAgAGYAbABvAGEAdABpAG4AZwAgAHAAbwBpAG4AdAAgAG4AdQBtAGIAZQByAC4A"),
                        typeof(string));
                // A null prompt result ends the read before the file is opened, but the outer
                // finally still calls StopThinking.
                if (obj == null) return null;
                old_pattern = (string)obj;

                // pattern substitutions
                string replace_str = "";
                // Every occurrence of either substring is deleted, replaced with an empty string,
                // before the pattern reaches the Regex constructor.
                old_pattern = old_pattern.Replace(ag.be("ewAkAGYAfQA="), replace_str);
                old_pattern = old_pattern.Replace(ag.be("ewAkAEYAfQA="), replace_str);

                // read the whole file in one go and run a regex match over it
                StreamReader input_file = new StreamReader(filePath);
                try
                {
                    ElroBex.UI.ElroBexUI.MainUI.ActiveView.StartThinking();

                    // read the map file
                    string source_text = input_file.ReadToEnd();

                    // Multiline lets ^ and $ match at each line break, so a pattern can describe
                    // one point per line, and IgnoreCase makes letter matching case-insensitive.
                    // An invalid pattern throws here and is logged by the outer catch.
                    Regex rx = new Regex(old_pattern, RegexOptions.Multiline | RegexOptions.IgnoreCase);
                    MatchCollection m = rx.Matches(source_text);
                    foreach (Match match in m)
                    {
                        double x_pos, y_pos, z_pos;
                        x_pos = 0; y_pos = 0; z_pos = 0;
                        // Groups.Count includes group 0, the whole match, so a pattern with three
                        // capture groups gives a Count of 4. A Count above 2 means X and Y were
                        // captured, and a Count above 3 adds Z, which otherwise stays 0.
                        if (match.Groups.Count > 2)
                        {
                            // Invariant culture makes the period the decimal separator whatever
                            // the machine locale is. Text that is not a number throws
                            // FormatException, which the outer catch logs before returning null.
                            x_pos = Double.Parse(match.Groups[1].ToString(), CultureInfo.InvariantCulture);
                            y_pos = Double.Parse(match.Groups[2].ToString(), CultureInfo.InvariantCulture);
                            if (match.Groups.Count > 3)
                                z_pos = Double.Parse(match.Groups[3].ToString(), CultureInfo.InvariantCulture);
                            points_list.Points.Add(new Point3F(x_pos, y_pos, z_pos));
                        }
                        else
                        {
                            // One under-grouped match discards every point gathered so far, not
                            // just that match.
                            ThisApplication.AddLogMessage(ag.be("VABvAG8AIABmAGUAdwAgAG4AdQBtAGIAZQByAHMAIABpAG4AIABwAG8AaQBuAHQAIABwAGEAdAB0AGUAcgBuAC4A"));
                            return null;
                        }
                    }

                    if (points_list.Points.Count > 0)
                        return points_list;
                    return null;
                }
                finally
                {
                    // The reader is disposed even when reading or parsing throws, and before the
                    // outer catch logs the error.
                    if (input_file != null)
                        input_file.Dispose();
                }
            }
            catch (Exception ex)
            {
                ThisApplication.AddLogMessage(ex.Message);
                return null;
            }
            finally
            {
                // This runs on every exit, including the early return and a failure to open the
                // file, both of which happen before StartThinking was called.
                ElroBex.UI.ElroBexUI.MainUI.ActiveView.StopThinking();
            }
        }
    }
}
