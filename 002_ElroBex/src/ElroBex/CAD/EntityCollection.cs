using System;
using System.Collections.ObjectModel;

namespace ElroBex.CAD
{
	/// <summary>
	/// The entities of a layer. Adding an entity makes the layer its Parent; the added and
	/// removed handlers get the entity as sender.
	/// </summary>
	[Serializable]
	public class EntityCollection : Collection<Entity>
	{
		[NonSerialized]
		private Layer _Owner;
		[NonSerialized]
		private EventHandler _EntityAdded;
		[NonSerialized]
		private EventHandler _EntityRemoved;

		public EntityCollection()
		{
		}

		public EntityCollection(Layer owner)
		{
			_Owner = owner;
		}

		internal Layer Owner
		{
			get { return _Owner; }
			set
			{
				_Owner = value;
				foreach (Entity e in this)
				{
					e.Parent = value;
				}
			}
		}

		public void SetEntityAddedHandler(EventHandler handler)
		{
			_EntityAdded = handler;
		}

		public void SetEntityRemovedHandler(EventHandler handler)
		{
			_EntityRemoved = handler;
		}

		protected override void InsertItem(int index, Entity item)
		{
			if (_Owner != null)
			{
				item.Parent = _Owner;
			}
			base.InsertItem(index, item);
			if (_EntityAdded != null)
			{
				_EntityAdded(item, EventArgs.Empty);
			}
		}

		protected override void RemoveItem(int index)
		{
			Entity item = this[index];
			base.RemoveItem(index);
			if (_EntityRemoved != null)
			{
				_EntityRemoved(item, EventArgs.Empty);
			}
		}

		protected override void SetItem(int index, Entity item)
		{
			Entity old = this[index];
			if (_Owner != null)
			{
				item.Parent = _Owner;
			}
			base.SetItem(index, item);
			if (_EntityRemoved != null)
			{
				_EntityRemoved(old, EventArgs.Empty);
			}
			if (_EntityAdded != null)
			{
				_EntityAdded(item, EventArgs.Empty);
			}
		}
	}
}
