using System;
using System.Collections.Generic;
using System.Reflection;
using System.ComponentModel;
using System.Xml.Serialization;
using ElroBex.CAD;
using ElroBex.Geom;
using ElroBex.UI;
using ElroBex.Values;

namespace ElroBex.CAM
{
	/// <summary>
	/// A machining operation: the tool, feedrates and G-code settings every kind shares, and the
	/// toolpaths generated for it. Operations are saved with the drawing as XML and copied whole
	/// by the undo buffer.
	/// </summary>
	[Serializable]
	[XmlInclude(typeof(MOPProfile)), XmlInclude(typeof(MOPPocket)), XmlInclude(typeof(MOPEngrave)), XmlInclude(typeof(MOPDrill))]
	[XmlInclude(typeof(MOPBasRelief)), XmlInclude(typeof(MOP3DSurface)), XmlInclude(typeof(MOPNCFile))]
	public abstract class MachineOp : ICBValueHost
	{
		private string _Name;

		private bool _Enabled = true;

		private string _CustomMOPHeader = string.Empty;

		private string _CustomMOPFooter = string.Empty;

		private double _CutFeedrate = 300.0;

		private double _PlungeFeedrate = 30.0;

		private double _ToolDiameter;

		private double _MaxCrossoverDistance = 0.7;

		private GCodeOriginOption _GCodeOrigin;

		private Point3F _GCodeOriginOffSet = new Point3F(0.0, 0.0, 0.0);

		private int _ToolNumber;

		private ToolProfiles _ToolProfile = ToolProfiles.BullNose;

		private WorkplaneOptions _WorkPlane = WorkplaneOptions.XY;

		protected Polyline[] _ToolPaths = new Polyline[0];

		protected ToolpathSequence _Toolpaths2;

		/// <summary>
		/// The property grid shows operations through MachineOpTypeDescriptor.
		/// </summary>
		static MachineOp()
		{
			TypeDescriptor.AddProvider(new MachineOperations.MachineOpTypeDescriptionProvider(TypeDescriptor.GetProvider(typeof(MachineOp))), typeof(MachineOp));
		}

		public string Name
		{
			get
			{
				return this._Name;
			}
			set
			{
				this._Name = value;
			}
		}

		[DefaultValue(true), Category("General")]
		public bool Enabled
		{
			get
			{
				return this._Enabled;
			}
			set
			{
				this._Enabled = value;
			}
		}

		[DefaultValue("")]
		public string CustomMOPHeader
		{
			get
			{
				return this._CustomMOPHeader;
			}
			set
			{
				this._CustomMOPHeader = value;
			}
		}

		[DefaultValue("")]
		public string CustomMOPFooter
		{
			get
			{
				return this._CustomMOPFooter;
			}
			set
			{
				this._CustomMOPFooter = value;
			}
		}

		[Category("Feedrates"), Description("The feed rate to use when cutting")]
		public double CutFeedrate
		{
			get
			{
				return this._CutFeedrate;
			}
			set
			{
				this._CutFeedrate = value;
			}
		}

		[Category("Feedrates"), Description("The feed rate to use when plunging")]
		public double PlungeFeedrate
		{
			get
			{
				return this._PlungeFeedrate;
			}
			set
			{
				this._PlungeFeedrate = value;
			}
		}

		[Category("Tool"), Description("The diameter of the current tool")]
		public double ToolDiameter
		{
			get
			{
				return this._ToolDiameter;
			}
			set
			{
				this._ToolDiameter = value;
			}
		}

		[Category("Step Over"), Description("Maximum distance as a % of the tooldiameter to be cut in horizontal transitions."), DefaultValue(0.7)]
		public double MaxCrossoverDistance
		{
			get
			{
				return this._MaxCrossoverDistance;
			}
			set
			{
				this._MaxCrossoverDistance = value;
			}
		}

		[DefaultValue(GCodeOriginOption.DrawingOrigin)]
		public GCodeOriginOption GCodeOrigin
		{
			get
			{
				return this._GCodeOrigin;
			}
			set
			{
				this._GCodeOrigin = value;
			}
		}

		[XmlAttribute("OriginOffSet")]
		[DefaultValue("0,0,0")]
		public string GCodeOriginOffSet
		{
			get
			{
				return this._GCodeOriginOffSet.ToString();
			}
			set
			{
				this._GCodeOriginOffSet = Point3F.Parse(value);
			}
		}

		[Category("Tool"), Description("The number  of the current tool"), DefaultValue(0)]
		public int ToolNumber
		{
			get
			{
				return this._ToolNumber;
			}
			set
			{
				this._ToolNumber = value;
			}
		}

		[DefaultValue(ToolProfiles.BullNose), Description("The shape of the cutter."), Category("Tool")]
		public ToolProfiles ToolProfile
		{
			get
			{
				return this._ToolProfile;
			}
			set
			{
				this._ToolProfile = value;
			}
		}

		[DefaultValue(WorkplaneOptions.XY)]
		[Category("General")]
		public WorkplaneOptions WorkPlane
		{
			get
			{
				return this._WorkPlane;
			}
			set
			{
				this._WorkPlane = value;
			}
		}

		/// <summary>
		/// The toolpaths of the last generation; empty, never null, before the first.
		/// </summary>
		[XmlIgnore, Browsable(false)]
		public Polyline[] ToolPaths
		{
			get
			{
				return this._ToolPaths;
			}
		}

		/// <summary>
		/// The toolpaths of the last generation in cutting order, or null.
		/// </summary>
		[XmlIgnore, Browsable(false)]
		public ToolpathSequence Toolpaths2
		{
			get
			{
				return this._Toolpaths2;
			}
		}

		/// <summary>
		/// Builds the toolpaths of this operation from the drawing. An operation with nothing to
		/// generate is left with no toolpaths.
		/// </summary>
		public virtual void GenerateToolpaths(CADFile cadfile)
		{
			this._SetToolpaths(new List<Polyline>());
		}

		/// <summary>
		/// Keeps the toolpaths of a generation, in cutting order.
		/// </summary>
		protected void _SetToolpaths(List<Polyline> toolpaths)
		{
			this._ToolPaths = toolpaths.ToArray();
			this._Toolpaths2 = new ToolpathSequence();
			for (int i = 0; i < toolpaths.Count; i++)
			{
				this._Toolpaths2.Toolpaths.Add(new ToolpathSequenceItem(toolpaths[i], 0.0));
				this._Toolpaths2.CutOrder.Add(i);
			}
		}

		/// <summary>
		/// Works out every Default and Auto value of this operation into its cache.
		/// </summary>
		public virtual void EvaluateCBValues()
		{
			foreach (PropertyInfo pi in this.GetType().GetProperties())
			{
				if (typeof(ICBValue).IsAssignableFrom(pi.PropertyType))
					this.EvaluateCBValue(pi.Name);
			}
		}

		/// <summary>
		/// Works out the Default or Auto value of the named property into its cache: a set value
		/// is its own; otherwise the value of the same name that the active CAM style stands for
		/// (through the styles it inherits from), or the value type's defaults when no style is
		/// active or the style has none.
		/// </summary>
		public virtual void EvaluateCBValue(string property)
		{
			PropertyInfo pi = this.GetType().GetProperty(property);
			ICBValue value = pi == null ? null : pi.GetValue(this, null) as ICBValue;
			if (value == null)
				return;
			if (value.IsValue)
			{
				value.SetCache(value.GetValue());
				return;
			}
			object cached = null;
			CAMTemplate style = CAMUtils.ActiveStyleSettings();
			PropertyInfo spi = style == null ? null : style.GetType().GetProperty(property);
			if (spi != null)
			{
				cached = spi.GetValue(style, null);
				if (cached is ICBValue)
				{
					ICBValue sv = (ICBValue)cached;
					cached = sv.IsValue ? sv.GetValue() : sv.GetCache();
				}
			}
			if (cached == null && !value.ValueType.IsAbstract && value.ValueType.GetConstructor(Type.EmptyTypes) != null)
				cached = Activator.CreateInstance(value.ValueType);
			if (cached != null && !value.ValueType.IsInstanceOfType(cached))
				cached = null;
			value.SetCache(cached);
		}
	}
}
