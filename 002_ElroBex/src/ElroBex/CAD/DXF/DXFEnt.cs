namespace ElroBex.CAD.DXF
{
	/// <summary>
	/// One group of a DXF file: a group code and the value that follows it.
	/// </summary>
	public class DXFEnt
	{
		public int GroupCode;
		public object Value;

		public DXFEnt()
		{
		}

		public virtual bool Ignore
		{
			get
			{
				return false;
			}
		}
	}
}
