/*
 * Gets and applies form metrics, and saves and restores undo state as bytes.
 */
namespace ElroBex.Util
{
	using System.Windows.Forms;

	public interface IFormMetrics
	{
		FormMetrics GetMetrics();
		void ApplyMetrics(FormMetrics fm);
	}

	internal interface IUndoBuffer
	{
		byte[] GetState();
		void SetState(byte[] state);
	}
}
