/*
 * Holds entities kept as raw ID and body strings, and compound entities whose children Combine
 * reduces by pairwise merging. Combine returns either a single surviving child or a new compound.
 */
using System.Collections.Generic;
using System.Linq;
using ElroBex.Geom;

namespace STEPFileIO
{
	public class UnknownStepEntity : StepEntity
	{
		public string ID { get; set; }
		public string Body { get; set; }

		public UnknownStepEntity()
			:base()
		{}

		public UnknownStepEntity(string id, string body)
		{
			ID = id;
			Body = body;
		}

		/// <summary>
		/// Falls back to the base type name when ID is null or empty.
		/// </summary>
		public override string TypeName
		{
			get
			{
				if (string.IsNullOrEmpty(ID) == false)
					return ID;
				return base.TypeName;
			}
		}

		/// <summary>
		/// Prefixes "?" to Body, or to the base text when Body is null or empty.
		/// </summary>
		public override string ToString()
		{
			if (string.IsNullOrEmpty(Body) == false)
				return "?" + Body;
			else
				return "?" + base.ToString();
		}
	}

	public class CompoundStepEntity : StepEntity
	{
		public List<StepEntity> Children {get; set;}
		public CompoundStepEntity()
			:base()
		{
			Children = new List<StepEntity>();
		}
		/// <summary>
		/// Compares each child with every later one. If the later child can absorb the earlier one,
		/// the earlier is dropped. Otherwise, if the earlier can absorb the later, the later is
		/// flagged for removal. Example: for [A, B] where B can merge A, only B is kept and
		/// returned.
		/// </summary>
		public StepEntity Combine()
		{
			// A null or empty child list yields null, not an empty compound.
			if (Children == null || Children.Count == 0)
				return null;

			bool[] toRemove = new bool[Children.Count];
			for (int i = 0; i < Children.Count; i++)
				toRemove[i] = false;

			List<StepEntity> newChildren = new List<StepEntity>();
			for (int i = 0; i < Children.Count; i++)
			{
				StepEntity ei = Children[i];
				for (int j = i + 1; j < Children.Count; j++)
				{
					StepEntity ej = Children[j];

					if (ej.CanMerge(ei))
					{
						ej.Merge(ei);
						toRemove[i] = true;
					}
					else if (ei.CanMerge(ej))
					{
						ei.Merge(ej);
						toRemove[j] = true;
					}
				}
				if (toRemove[i] == false)
				{
					newChildren.Add(ei);
				}
			}
			// A single survivor is returned unwrapped, and this instance's Children list is not
			// modified.
			if (newChildren.Count == 1)
				return newChildren[0];
			else
				return new CompoundStepEntity()
				{
					Children = newChildren
				};
		}
		public override string ToString()
		{
			// Each child's ToString goes on its own tab-indented line under the header.
			return "[COMPOUND]\r\n\t" + string.Join("\r\n\t", Children);
		}
	}
}
