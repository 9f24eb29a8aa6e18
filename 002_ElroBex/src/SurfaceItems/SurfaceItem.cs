/*
 * Holds one named surface item: its points, profiles and operations, its placement as two
 * transforms plus origin and offset vectors, and flags for selection and locking.
 */
using ElroBex.CAD;
using ElroBex.Geom;
using ElroBex.UI;
using ElroBex.Values;
using ElroBex;
using System.Windows.Forms;


namespace SurfaceItems
{
	internal class SurfaceItem
	{
		public string Name = null;
		public Point3F[] Points = null;
		public j2Oh3O3bXjlRGgqyxX.Profile[] Profiles = null;
		public ar589pYJiKi1iVsLFc.Operation[] Operations = null;
		public Matrix4x4F Transform;
		public Matrix4x4F BaseTransform = Matrix4x4F.Identity;
		public Vector3F Origin = new Vector3F();
		public Vector3F Offset = new Vector3F();
		public bool IsSelected = false;
		public bool IsLocked = false;

		public SurfaceItem(string name)
		{
			Name = name;
			// Transform has no field initializer, so only this assignment makes it the identity.
			Transform = Matrix4x4F.Identity;
			BaseTransform = Matrix4x4F.Identity;
			Vector3F origin = new Vector3F();
			Origin = origin;
			Vector3F offset = new Vector3F();
			Offset = offset;
		}
	}
}
