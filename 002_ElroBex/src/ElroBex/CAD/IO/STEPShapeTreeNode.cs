using System.Collections.Generic;

namespace ElroBex.CAD.IO
{
	/// <summary>
	/// Works out where all the shapes repositioned - they get moved around during export/import so we need 
	/// to recover their original positions. To do this we restack the tree
	/// </summary>
	public class STEPShapeTreeNode
	{
		/// <summary>
		/// Node number (pointer to a STEP file entry)
		/// </summary>
		public int Node;
		
		/// <summary>
		///  Pointer to the 1st parent (in the STEP tree)
		/// </summary>
		public int Parent1;
		
		/// <summary>
		/// Pointer to the second parent (in the STEP tree)
		/// </summary>
		public int Parent2;
		
		/// <summary>
		/// The 1st transformation
		/// </summary>
		public List<KeyValuePair<int,int>> Rep1;
		
		/// <summary>
		/// The 2nd transformation
		/// </summary>
		public List<KeyValuePair<int,int>> Rep2;

		/// <summary>
		/// Name (for debugging)
		/// </summary>
		public string Name;
	}
}
