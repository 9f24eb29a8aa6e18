using System;

namespace ElroBex.CAD.DXF
{
	/// <summary>
	/// A run of groups that starts with this group and ends at the group IsEndGroup accepts.
	/// </summary>
	public class DXFGroup : DXFEnt
	{
		public DXFGroup()
		{
		}

		public virtual String Name
		{
			get
			{
				return Value as String;
			}
		}

		public override bool Ignore
		{
			get
			{
				return false;
			}
		}

		public virtual bool IsEndGroup(DXFEnt ent)
		{
			throw new NotImplementedException();
		}

		public virtual bool IsDrawingEntity
		{
			get
			{
				return false;
			}
		}
	}
}
