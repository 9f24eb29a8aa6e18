using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ElroBex.CAD;
using ElroBex.Geom;

namespace ElroBex.CAM
{
	/// <summary>
	/// A part of a drawing: a named group of machining operations that is generated and written
	/// to G-code as one. CADFile links back to the drawing that holds the part.
	/// </summary>
	[Serializable]
	public class CAMPart
	{
		private string _Name;

		private bool _Enabled = true;

		private MachineOpCollection _MachineOps = new MachineOpCollection();

		private CADFile _CADFile;

		private NestingMethod _NestingMethod;

		private Point3F[] _NestPoints = new Point3F[0];

		public CAMPart()
		{
		}

		public CAMPart(CADFile cadfile)
		{
			this._CADFile = cadfile;
		}

		[Category("General")]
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

		[Browsable(false)]
		public MachineOpCollection MachineOps
		{
			get
			{
				return this._MachineOps;
			}
			set
			{
				this._MachineOps = value;
			}
		}

		[DefaultValue(NestingMethod.None), Category("Nesting"), Description("How copies of the part are placed.")]
		public NestingMethod NestingMethod
		{
			get
			{
				return this._NestingMethod;
			}
			set
			{
				this._NestingMethod = value;
			}
		}

		/// <summary>
		/// Where the copies of the part go with the point list nesting method; never null.
		/// </summary>
		[Category("Nesting")]
		public Point3F[] NestPoints
		{
			get
			{
				return this._NestPoints;
			}
			set
			{
				this._NestPoints = value ?? new Point3F[0];
			}
		}

		[XmlIgnore, Browsable(false)]
		public CADFile CADFile
		{
			get
			{
				return this._CADFile;
			}
			internal set
			{
				this._CADFile = value;
			}
		}
	}
}
