using System;

namespace ElroBex.CAD
{
	/// <summary>
	/// Arguments of EntityCollectionEventHandler.
	/// </summary>
	public class EntityCollectionEventArgs : EventArgs
	{
	}
}
