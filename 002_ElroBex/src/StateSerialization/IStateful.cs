/*
 * Contract for saving an object's state to bytes and restoring it.
 */
using System.Windows.Forms;
using System.Drawing.Design;
using ElroBex.Values;
using ElroBex.UI;

namespace StateSerialization
{
	internal interface IStateful
	{
		byte[] GetState();

		void SetState(byte[] state);
	}
}
