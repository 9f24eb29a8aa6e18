/*
 * Pairs a string with a bool flag; new instances start with null and false.
 */
namespace qfjNJh7SXvELuWkSef
{
	internal class LabelEntry
	{
		public string Label;

		public bool IsEnabled;

		public LabelEntry()
		{
		}

		static LabelEntry()
		{
		}
	}
}
