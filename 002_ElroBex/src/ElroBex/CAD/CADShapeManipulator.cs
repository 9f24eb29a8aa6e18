/*
 * Declares the three outcomes a shape manipulation reports, and the handler type for
 * entity-collection events sent by a drawing.
 */
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using ElroBex.Geom;
using ElroBex.CAD;

namespace ElroBex.CAD
{
	public enum CADShapeManipulatorStatus
	{
		Unchanged,
		Modified,
		Removed 
	}

	public delegate void EntityCollectionEventHandler( CADFile sender, 
		EntityCollectionEventArgs eventArgs );
}
