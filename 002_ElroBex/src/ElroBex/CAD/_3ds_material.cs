namespace ElroBex.CAD
{
	/// <summary>
	/// A material of a 3DS mesh: its name and the indices of the mesh faces that use it.
	/// </summary>
	class _3ds_material
	{
		public string name;
		public int[] faces;
	}
}
