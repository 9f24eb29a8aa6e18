/*
 * Plain data holder that pairs a caption string with an enabled flag.
 */
namespace Models
{
	using System.Windows.Forms;

	internal class ValueHolder
	{
		public string Caption;
		public bool IsEnabled;
	}
}
