/*
 * Reads a text file and turns each match of a user-supplied regular expression into a 3D point.
 * The pattern comes from a prompt whose history is seeded with a default, and `{$f}` expands to a
 * number-capturing group. Each match's first two groups become X and Y, and a third group, if
 * present, becomes Z. An empty prompt, too few groups, no matches, or any exception makes the
 * result null.
 */
namespace ElroBex.CAD
{
    using ElroBex.Geom;
    using ElroBex.UI;
    using ElroBex.Util;
    using System;
    using System.Globalization;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Text.RegularExpressions;

    internal class TextFileToPointList
    {
        protected string _filename;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TextFileToPointList(string filename)
        {
            this._filename = filename;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PointList ParsePoints()
        {
            PointList list;
            try
            {
                list = new PointList();
                // Seeds the prompt history on first use, so the suggested pattern is three
                // comma-separated numbers.
                string promptHistory = ThisApplication.GetPromptHistory("Point Pattern");
                if ((promptHistory == null) || (promptHistory.Length == 0))
                {
                    ThisApplication.SetPromptHistory("Point Pattern", @"\s*{$f},{$f},{$f}");
                }
                object obj2 = ThisApplication.PromptForValue("Point Pattern", "This is a regular expression that defines the point format.\r\n{$f} is a macro for a floating point number.", typeof(string));
                // A null prompt result returns null without opening the file.
                if (obj2 == null)
                {
                    return null;
                }
                promptHistory = (string) obj2;
                // A number is an optional sign, at least one digit, an optional point and
                // fraction, and an optional exponent, so ".5" only matches from its digits.
                string str2 = @"([-+]?[0-9]+\.?[0-9]*(?:[eE][-+]?[0-9]+)?)";
                promptHistory = promptHistory.Replace("{$f}", str2);
                promptHistory = promptHistory.Replace("{$F}", str2);
                using (StreamReader reader = new StreamReader(this._filename))
                {
                    ElroBexUI.MainUI.ActiveView.StartThinking();
                    string input = reader.ReadToEnd();
                    // Multiline lets `^` and `$` anchor at each line of the file.
                    Regex regex = new Regex(promptHistory, RegexOptions.Multiline | RegexOptions.IgnoreCase);
                    foreach (Match match in regex.Matches(input))
                    {
                        double x = 0.0;
                        double y = 0.0;
                        double z = 0.0;
                        // Groups.Count includes group 0 and depends on the pattern, not the text;
                        // for example, the default pattern on "1.5,2,-3e2" yields (1.5, 2, -300).
                        if (match.Groups.Count > 2)
                        {
                            x = double.Parse(match.Groups[1].ToString(), CultureInfo.InvariantCulture);
                            y = double.Parse(match.Groups[2].ToString(), CultureInfo.InvariantCulture);
                            if (match.Groups.Count > 3)
                            {
                                z = double.Parse(match.Groups[3].ToString(), CultureInfo.InvariantCulture);
                            }
                            list.Points.Add(new Point3F(x, y, z));
                        }
                        else
                        {
                            // This fires on the first match whenever the pattern has fewer than
                            // two groups, so no point has been added yet.
                            ThisApplication.AddLogMessage(TextTranslation.Resource("POINTLIST_TOO_FEW_NUMBERS"));
                            return null;
                        }
                    }
                }
                // A file with no matches gives null, not an empty list.
                if (list.Points.Count > 0)
                {
                    return list;
                }
                return null;
            }
            catch (Exception exception)
            {
                // File errors and number parse failures are logged and reported as null.
                ThisApplication.AddLogMessage(exception.Message);
                return null;
            }
            finally
            {
                // Runs on every exit, including the early return after an empty prompt.
                ElroBexUI.MainUI.ActiveView.StopThinking();
            }
        }
    }
}
