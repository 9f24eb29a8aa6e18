using ElroBex.Geom;

namespace ElroBex.CAD.IO
{
	/// <summary>
	/// Simple class to track edges and loops that correspond to Entities in the model.
	/// </summary>
	class STEPEdge
	{
		/// <summary>
		/// The entity number in the STEP file.
		/// </summary>
		public int EdgeRef;

		/// <summary>
		/// The original STEP edge.
		/// </summary>
		public STEPFileIO.Edge StepEdge;

		/// <summary>
		/// The start point, this is the replacement point that is closest in position and direction
		/// to the other edge endpoints. This is to "glue up" lines with a fractionally different end.
		/// </summary>
		public Point3F Start;
		
		/// <summary>
		/// The endpoint.  This is the replcated point that is closed in position and direction to the
		/// other edge endpoints.
		/// </summary>
		public Point3F End;
		
		/// <summary>
		/// The Entity that was generated for this step edge
		/// </summary>
		public Entity CBEntity;
	}
}
