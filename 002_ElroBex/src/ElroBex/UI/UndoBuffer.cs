namespace ElroBex.UI
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Reflection;

	using ElroBex.CAD;
	using ElroBex.Geom;

	/// <summary>
	/// Undo and redo. AddUndoPoint opens a named step; the Add calls then record, before a
	/// change, the state that RollBack restores: a whole object or collection, one named field,
	/// or (with isProperty true) one named property.
	/// </summary>
	public class UndoBuffer
	{
		private const BindingFlags InstanceFields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		/// <summary>
		/// One recorded state: Capture reads the target's current state into a new record,
		/// Restore writes this record's state back.
		/// </summary>
		private abstract class Record
		{
			public object Target;
			public abstract Record Capture();
			public abstract void Restore();
		}

		/// <summary>
		/// The entries of a list or collection.
		/// </summary>
		private class ListRecord : Record
		{
			private ArrayList _Items;

			public ListRecord(IList list)
			{
				Target = list;
				_Items = new ArrayList(list);
			}

			public override Record Capture()
			{
				return new ListRecord((IList)Target);
			}

			public override void Restore()
			{
				IList list = (IList)Target;
				list.Clear();
				foreach (object o in _Items)
				{
					list.Add(o);
				}
			}
		}

		/// <summary>
		/// Every field of an object; an entity is kept as a clone, so its own lists and matrix
		/// are copies. ID and Parent of an entity stay as they are.
		/// </summary>
		private class ObjectRecord : Record
		{
			private Dictionary<FieldInfo, object> _Values = new Dictionary<FieldInfo, object>();

			public ObjectRecord(object o)
			{
				Target = o;
				object source = o is Entity ? ((Entity)o).Clone() : o;
				for (Type t = o.GetType(); t != null && t != typeof(object); t = t.BaseType)
				{
					foreach (FieldInfo fi in t.GetFields(InstanceFields | BindingFlags.DeclaredOnly))
					{
						_Values[fi] = source == o ? CopyValue(fi.GetValue(o)) : fi.GetValue(source);
					}
				}
			}

			public override Record Capture()
			{
				return new ObjectRecord(Target);
			}

			public override void Restore()
			{
				Entity e = Target as Entity;
				int id = e != null ? e.ID : 0;
				object parent = e != null ? e.Parent : null;
				foreach (KeyValuePair<FieldInfo, object> kv in _Values)
				{
					kv.Key.SetValue(Target, kv.Value);
				}
				if (e != null)
				{
					e.ID = id;
					e.Parent = parent;
				}
			}
		}

		/// <summary>
		/// One named field or property.
		/// </summary>
		private class MemberRecord : Record
		{
			private MemberInfo _Member;
			private object _Value;

			public MemberRecord(object o, MemberInfo member)
			{
				Target = o;
				_Member = member;
				_Value = member is FieldInfo
					? CopyValue(((FieldInfo)member).GetValue(o))
					: ((PropertyInfo)member).GetValue(o, null);
			}

			public override Record Capture()
			{
				return new MemberRecord(Target, _Member);
			}

			public override void Restore()
			{
				if (_Member is FieldInfo)
				{
					((FieldInfo)_Member).SetValue(Target, CopyValue(_Value));
				}
				else
				{
					((PropertyInfo)_Member).SetValue(Target, _Value, null);
				}
			}
		}

		private class Step
		{
			public string Name;
			public List<Record> Records = new List<Record>();
		}

		private readonly List<Step> _UndoSteps = new List<Step>();
		private readonly List<Step> _RedoSteps = new List<Step>();

		/// <summary>
		/// A list field gets a new list with the same entries and a matrix a copy, so later
		/// changes in place do not reach the recorded value.
		/// </summary>
		private static object CopyValue(object value)
		{
			if (value is Matrix4x4F)
			{
				return new Matrix4x4F((Matrix4x4F)value);
			}
			IList list = value as IList;
			if (list != null && !list.IsFixedSize && value.GetType().GetConstructor(Type.EmptyTypes) != null)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object o in list)
				{
					copy.Add(o);
				}
				return copy;
			}
			Array array = value as Array;
			if (array != null)
			{
				return array.Clone();
			}
			return value;
		}

		public void AddUndoPoint(string name)
		{
			Step step = new Step();
			step.Name = name;
			_UndoSteps.Add(step);
			_RedoSteps.Clear();
			ShowStatus();
		}

		public void Add(object o)
		{
			if (o == null)
			{
				return;
			}
			if (o is IList && !(o is Array))
			{
				AddRecord(new ListRecord((IList)o));
			}
			else
			{
				AddRecord(new ObjectRecord(o));
			}
		}

		/// <summary>
		/// Records the field of that name; when the object has no such field the whole object
		/// is recorded.
		/// </summary>
		public void Add(object o, string fieldName)
		{
			if (o == null)
			{
				return;
			}
			FieldInfo fi = FindField(o.GetType(), fieldName);
			if (fi == null)
			{
				Add(o);
				return;
			}
			AddRecord(new MemberRecord(o, fi));
		}

		public void Add(object o, string name, bool isProperty)
		{
			if (!isProperty)
			{
				Add(o, name);
				return;
			}
			if (o == null)
			{
				return;
			}
			PropertyInfo pi = o.GetType().GetProperty(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (pi == null || !pi.CanWrite)
			{
				Add(o);
				return;
			}
			AddRecord(new MemberRecord(o, pi));
		}

		/// <summary>
		/// Restores the state recorded in the last step. Callers redraw the view.
		/// </summary>
		public void RollBack()
		{
			Move(_UndoSteps, _RedoSteps);
		}

		public void RollForward()
		{
			Move(_RedoSteps, _UndoSteps);
		}

		/// <summary>
		/// Name of the step Undo would restore; null when there is none.
		/// </summary>
		public string LastStepName
		{
			get { return _UndoSteps.Count > 0 ? _UndoSteps[_UndoSteps.Count - 1].Name : null; }
		}

		/// <summary>
		/// Takes the last step of from, restores it and keeps the replaced state as a step of to.
		/// </summary>
		private void Move(List<Step> from, List<Step> to)
		{
			if (from.Count == 0)
			{
				return;
			}
			Step step = from[from.Count - 1];
			from.RemoveAt(from.Count - 1);
			Step reverse = new Step();
			reverse.Name = step.Name;
			for (int i = step.Records.Count - 1; i >= 0; i--)
			{
				reverse.Records.Insert(0, step.Records[i].Capture());
				step.Records[i].Restore();
			}
			to.Add(reverse);
			ShowStatus();
			if (ElroBexUI.MainUI != null && ElroBexUI.MainUI.UndoBuffer == this)
			{
				ElroBexUI.MainUI.CADFileTree.RefreshTree();
				ElroBexUI.MainUI.ObjectProperties.Refresh();
			}
		}

		private void AddRecord(Record r)
		{
			if (_UndoSteps.Count == 0)
			{
				AddUndoPoint(string.Empty);
			}
			_UndoSteps[_UndoSteps.Count - 1].Records.Add(r);
		}

		private static FieldInfo FindField(Type t, string name)
		{
			for (; t != null; t = t.BaseType)
			{
				FieldInfo fi = t.GetField(name, InstanceFields | BindingFlags.DeclaredOnly);
				if (fi != null)
				{
					return fi;
				}
			}
			return null;
		}

		private void ShowStatus()
		{
			if (ElroBexUI.UndoStatus != null)
			{
				ElroBexUI.UndoStatus.Text = LastStepName ?? string.Empty;
			}
		}
	}
}
