using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Xml;
using ElroBex.Util;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Soap;
using ElroBex.Geom;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Runtime.Serialization.Formatters.Binary;
using ElroBex.CAM;

namespace ElroBex.CAD
{
	public enum Polyhedrons
	{
		Tetrahedron,
		Cube,
		Dodecahedron,
		Octahedron,
		Icosahedron
	}

	public interface IHasRootFolder
	{
		string RootFolder { get; }
	}

	[TypeConverter(typeof(ElroBex.Util.EnumWithAttributeTranslateTypeConverter))]
	public enum Units : int
	{
		/// <summary>
		/// Unknown is set to -1, so default(Units) is Millimeters, not Unknown.
		/// </summary>
		Unknown = -1,
		Millimeters = 0,
		Inches = 1,
		Centimeters = 2,
		Meters = 3,
		Thousandths = 4
	}

	/// <summary>
	/// A drawing: its layers with their entities, the active layer, the machining operations and
	/// the file it belongs to. A new drawing holds one layer, which is active.
	/// </summary>
	[Serializable]
	public class CADFile
	{
		private LayerCollection _Layers;
		private Layer _ActiveLayer;
		private string _Filename;
		private bool _Modified;
		private bool _SuspendEvents;
		private int _LastID;
		private Units _DrawingUnits = Units.Millimeters;
		private bool _ShowToolpaths = true;
		private bool _ShowCutWidths;
		private bool _ShowStock;
		private bool _ShowNests;
		private bool _ShowRapids;
		private bool _ShowDirectionVector;
		private MachineOpCollection _MachineOps = new MachineOpCollection();
		private MachiningOptions _MachiningOptions = new MachiningOptions();
		private CAMPart _ActivePart;
		private List<CAMPart> _Parts = new List<CAMPart>();
		private int _ActivePartIndex = -1;

		[field: NonSerialized]
		public event EventHandler ActiveLayerBeforeChange;
		[field: NonSerialized]
		public event EventHandler ActiveLayerAfterChange;
		[field: NonSerialized]
		public event EventHandler FilenameChanged;

		public CADFile()
		{
			_Layers = new LayerCollection(this);
			_ActiveLayer = CreateLayer("0");
		}

		#region File
		/// <summary>
		/// The full path; null while the drawing has no file name.
		/// </summary>
		[Browsable(false), XmlIgnore]
		public string Filename
		{
			get { return _Filename; }
			set
			{
				_Filename = value;
				if (FilenameChanged != null)
				{
					FilenameChanged(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// The file name without its folder; null while the drawing has no file name.
		/// </summary>
		[Browsable(false)]
		public string ShortFilename
		{
			get { return string.IsNullOrEmpty(_Filename) ? null : Path.GetFileName(_Filename); }
		}

		[Browsable(false), XmlIgnore]
		public bool SuspendEvents
		{
			get { return _SuspendEvents; }
			set { _SuspendEvents = value; }
		}

		public void OnModified()
		{
			_Modified = true;
		}

		/// <summary>
		/// Open/save dialog filter of the drawing file.
		/// </summary>
		public const string FileFilter = "ElroBex drawing (*.ebx)|*.ebx";

		private const string RootElement = "CADFile";

		[Browsable(false), XmlIgnore]
		public bool Modified
		{
			get { return _Modified; }
		}

		/// <summary>
		/// Offers to save unsaved changes; false when the user cancels.
		/// </summary>
		public bool CheckModified()
		{
			if (!_Modified)
			{
				return true;
			}
			string name = ShortFilename ?? TextTranslation.Translate("Untitled");
			switch (ThisApplication.MsgBox(string.Format(TextTranslation.Translate("Save changes to {0}?"), name), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
			{
				case DialogResult.Yes:
					if (string.IsNullOrEmpty(_Filename))
					{
						using (SaveFileDialog dlg = new SaveFileDialog())
						{
							dlg.Filter = FileFilter;
							if (dlg.ShowDialog() != DialogResult.OK)
							{
								return false;
							}
							SaveAs(dlg.FileName);
						}
					}
					else
					{
						Save();
					}
					return true;
				case DialogResult.No:
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// Reads a drawing file. A file that is not XML throws XmlException, an XML file that is
		/// not a drawing CBXmlFileUnexpectedElementException.
		/// </summary>
		public static CADFile Open(string filename)
		{
			CADFile doc;
			using (XmlReader reader = XmlReader.Create(filename, new XmlReaderSettings { IgnoreWhitespace = true, IgnoreComments = true }))
			{
				reader.MoveToContent();
				if (reader.LocalName != RootElement)
				{
					throw new CBXmlFileUnexpectedElementException(reader);
				}
				doc = (CADFile)CBXmlSerializer.Read(reader, typeof(CADFile));
			}
			doc.EnsureActiveLayer(true);
			doc._LinkParts();
			doc._Filename = filename;
			doc._Modified = false;
			return doc;
		}

		public void Save()
		{
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			using (XmlWriter writer = XmlWriter.Create(_Filename, settings))
			{
				writer.WriteStartDocument();
				CBXmlSerializer.Write(writer, RootElement, this, typeof(CADFile));
				writer.WriteEndDocument();
			}
			_Modified = false;
		}

		public void SaveAs(string filename)
		{
			Filename = filename;
			Save();
		}
		#endregion

		#region Layers
		public LayerCollection Layers
		{
			get { return _Layers; }
			set
			{
				_Layers = value ?? new LayerCollection();
				_Layers.Owner = this;
			}
		}

		[XmlIgnore]
		public Layer ActiveLayer
		{
			get { return _ActiveLayer; }
			set
			{
				if (value == _ActiveLayer)
				{
					return;
				}
				Layer old = _ActiveLayer;
				if (!_SuspendEvents && ActiveLayerBeforeChange != null)
				{
					ActiveLayerBeforeChange(old, EventArgs.Empty);
				}
				_ActiveLayer = value;
				if (!_SuspendEvents && ActiveLayerAfterChange != null)
				{
					ActiveLayerAfterChange(value, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// The layer of that name (case ignored), or null.
		/// </summary>
		private Layer FindLayer(string name)
		{
			foreach (Layer l in _Layers)
			{
				if (string.Equals(l.Name, name, StringComparison.OrdinalIgnoreCase))
				{
					return l;
				}
			}
			return null;
		}

		public bool HasLayer(string name)
		{
			return FindLayer(name) != null;
		}

		/// <summary>
		/// Appends a new layer; Layers.LayerAdded is raised before this returns.
		/// </summary>
		public Layer CreateLayer(string name)
		{
			Layer l = new Layer(name);
			_Layers.Add(l);
			return l;
		}

		/// <summary>
		/// Makes the layer of that name active; an unknown name changes nothing.
		/// </summary>
		public void SetActiveLayer(string name)
		{
			Layer l = FindLayer(name);
			if (l != null)
			{
				ActiveLayer = l;
			}
		}

		/// <summary>
		/// The active layer; when it is unset or no longer in the drawing, the last layer becomes
		/// active, and with no layer left a new one is created if create is true.
		/// </summary>
		public Layer EnsureActiveLayer(bool create)
		{
			if (_ActiveLayer != null && _Layers.Contains(_ActiveLayer))
			{
				return _ActiveLayer;
			}
			if (_Layers.Count > 0)
			{
				ActiveLayer = _Layers[_Layers.Count - 1];
			}
			else if (create)
			{
				ActiveLayer = CreateLayer("0");
			}
			else
			{
				ActiveLayer = null;
			}
			return _ActiveLayer;
		}
		#endregion

		#region Entities
		/// <summary>
		/// Puts the entity on the active layer; an entity without an ID gets a new one.
		/// </summary>
		public void Add(Entity e)
		{
			Layer layer = EnsureActiveLayer(true);
			if (e.ID == 0)
			{
				e.ID = NextID();
			}
			else if (e.ID > _LastID)
			{
				_LastID = e.ID;
			}
			layer.Entities.Add(e);
			OnModified();
		}

		public void RemovePrimitive(Entity e)
		{
			Layer layer = e.Parent as Layer;
			if (layer == null || !layer.Entities.Contains(e))
			{
				layer = null;
				foreach (Layer l in _Layers)
				{
					if (l.Entities.Contains(e))
					{
						layer = l;
						break;
					}
				}
			}
			if (layer != null)
			{
				layer.Entities.Remove(e);
				OnModified();
			}
		}

		/// <summary>
		/// The entity with that ID, or null.
		/// </summary>
		public Entity FindPrimitive(int id)
		{
			foreach (Layer l in _Layers)
			{
				foreach (Entity e in l.Entities)
				{
					if (e.ID == id)
					{
						return e;
					}
				}
			}
			return null;
		}

		private int NextID()
		{
			if (_LastID == 0)
			{
				foreach (Layer l in _Layers)
				{
					foreach (Entity e in l.Entities)
					{
						_LastID = Math.Max(_LastID, e.ID);
					}
				}
			}
			return ++_LastID;
		}
		#endregion

		#region Settings
		public Units DrawingUnits
		{
			get { return _DrawingUnits; }
			set { _DrawingUnits = value; }
		}

		public bool ShowToolpaths
		{
			get { return _ShowToolpaths; }
			set { _ShowToolpaths = value; }
		}

		public bool ShowCutWidths
		{
			get { return _ShowCutWidths; }
			set { _ShowCutWidths = value; }
		}

		public bool ShowStock
		{
			get { return _ShowStock; }
			set { _ShowStock = value; }
		}

		public bool ShowNests
		{
			get { return _ShowNests; }
			set { _ShowNests = value; }
		}

		public bool ShowRapids
		{
			get { return _ShowRapids; }
			set { _ShowRapids = value; }
		}

		public bool ShowDirectionVector
		{
			get { return _ShowDirectionVector; }
			set { _ShowDirectionVector = value; }
		}
		#endregion

		#region Machining
		public MachineOpCollection MachineOps
		{
			get { return _MachineOps; }
			set { _MachineOps = value; }
		}

		public MachiningOptions MachiningOptions
		{
			get { return _MachiningOptions; }
			set { _MachiningOptions = value; }
		}

		[XmlIgnore]
		public CAMPart ActivePart
		{
			get { return _ActivePart; }
			set { _ActivePart = value; }
		}

		/// <summary>
		/// The parts of the drawing; new operations go into the active one.
		/// </summary>
		public List<CAMPart> Parts
		{
			get { return _Parts; }
			set { _Parts = value ?? new List<CAMPart>(); }
		}

		/// <summary>
		/// The place of the active part in Parts, -1 for none: how the file keeps it.
		/// </summary>
		[Browsable(false)]
		public int ActivePartIndex
		{
			get { return _ActivePart == null ? -1 : _Parts.IndexOf(_ActivePart); }
			set { _ActivePartIndex = value; }
		}

		/// <summary>
		/// After reading: the parts get their link to the drawing, and the active part is found.
		/// </summary>
		private void _LinkParts()
		{
			foreach (CAMPart part in _Parts)
				part.CADFile = this;
			_ActivePart = _ActivePartIndex >= 0 && _ActivePartIndex < _Parts.Count ? _Parts[_ActivePartIndex] : null;
		}
		#endregion
	}
}
