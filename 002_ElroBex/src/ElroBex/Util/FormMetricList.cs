namespace ElroBex.Util
{
	using System.Collections.ObjectModel;

	/// <summary>
	/// Saved metrics of the program's forms, one entry per form name: adding metrics for a name
	/// already present replaces the old entry.
	/// </summary>
	public class FormMetricList : Collection<FormMetrics>
	{
		public bool ContainsKey(string name)
		{
			return IndexOf(name) >= 0;
		}

		public FormMetrics this[string name]
		{
			get
			{
				int index = IndexOf(name);
				return index < 0 ? null : this[index];
			}
		}

		protected override void InsertItem(int index, FormMetrics item)
		{
			int existing = IndexOf(item.Name);
			if (existing >= 0)
			{
				RemoveAt(existing);
				if (existing < index)
					index--;
			}
			base.InsertItem(index, item);
		}

		private int IndexOf(string name)
		{
			for (int i = 0; i < Count; i++)
			{
				if (this[i].Name == name)
					return i;
			}
			return -1;
		}
	}
}
