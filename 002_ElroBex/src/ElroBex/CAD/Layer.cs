using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;

namespace ElroBex.CAD
{
	/// <summary>
	/// A named, coloured group of entities in a drawing. Layers keep reference equality.
	/// </summary>
	[Serializable]
	public class Layer
	{
		private string _Name;
		private Color _Color = Color.Black;
		private bool _Visible = true;
		private float _PenWidth = 1f;
		private EntityCollection _Entities;
		[NonSerialized]
		private object _Parent;

		[field: NonSerialized]
		public event EventHandler EntityUpdated;

		public Layer()
			:
			this(string.Empty)
		{
		}

		public Layer(string name)
		{
			_Name = name;
			_Entities = new EntityCollection(this);
		}

		#region Properties
		[Category("Layer")]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}

		[Category("Layer")]
		public Color Color
		{
			get { return _Color; }
			set { _Color = value; }
		}

		[Category("Layer")]
		public bool Visible
		{
			get { return _Visible; }
			set { _Visible = value; }
		}

		[Category("Layer")]
		public float PenWidth
		{
			get { return _PenWidth; }
			set { _PenWidth = value; }
		}

		/// <summary>
		/// The owning CADFile.
		/// </summary>
		[Browsable(false), XmlIgnore]
		public object Parent
		{
			get { return _Parent; }
			set { _Parent = value; }
		}

		[Browsable(false)]
		public EntityCollection Entities
		{
			get { return _Entities; }
			set
			{
				_Entities = value ?? new EntityCollection(this);
				_Entities.Owner = this;
			}
		}
		#endregion

		#region Methods
		/// <summary>
		/// Reports a change of the layer or one of its entities through EntityUpdated.
		/// </summary>
		public void Update()
		{
			if (EntityUpdated != null)
			{
				EntityUpdated(this, EventArgs.Empty);
			}
		}

		public void ClearEvents()
		{
			EntityUpdated = null;
			_Entities.SetEntityAddedHandler(null);
			_Entities.SetEntityRemovedHandler(null);
		}
		#endregion
	}
}
