using System;
using System.Collections.Generic;

namespace ElroBex.CAD.DXF
{
	/// <summary>
	/// A run of groups that starts with this group and ends at the group IsEndGroup accepts.
	/// </summary>
	public class DXFGroup : DXFEnt
	{
		/// <summary>
		/// The groups that follow this one up to (not including) its end group.
		/// </summary>
		public List<DXFEnt> Groups = new List<DXFEnt>();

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

		/// <summary>
		/// A record runs until the next group code 0.
		/// </summary>
		public virtual bool IsEndGroup(DXFEnt ent)
		{
			return ent.GroupCode == 0;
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
