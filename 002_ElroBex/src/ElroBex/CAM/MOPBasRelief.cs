using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ElroBex.Geom;

namespace ElroBex.CAM
{
	/// <summary>
	/// Bas-relief: machines a 3D model by height scanlines over its volume.
	/// </summary>
	[Serializable]
	public class MOPBasRelief : MOPFromGeometry
	{
		private double _MultiplePassIncrement = 1.0;

		private double _XStepover = 0.5;

		private double _YStepover = 0.5;

		private double _BackStockSurface;

		private Point3F _VolumeMin = new Point3F(0.0, 0.0, 0.0);

		private Point3F _VolumeMax = new Point3F(0.0, 0.0, 0.0);

		private Corner _StartCorner = Corner.BottomLeft;

		private ScanDirection _CutDirection = ScanDirection.Horizontal;

		private BasReliefTypes _ProfileMethod = BasReliefTypes.FrontFace;

		private FlipAxisOption _FlipAxis = FlipAxisOption.X;

		public MOPBasRelief()
		{
		}

		[Category("Cutting Depth"), Description("Depth increment of each machining pass.")]
		public double MultiplePassIncrement
		{
			get
			{
				return this._MultiplePassIncrement;
			}
			set
			{
				this._MultiplePassIncrement = value;
			}
		}

		[Category("Resolution"), Description("Amount to step X for each height test point.")]
		public double XStepover
		{
			get
			{
				return this._XStepover;
			}
			set
			{
				this._XStepover = value;
			}
		}

		[Category("Resolution"), Description("Amount to step Y for each height test point.")]
		public double YStepover
		{
			get
			{
				return this._YStepover;
			}
			set
			{
				this._YStepover = value;
			}
		}

		[Category("3D Profile"), DefaultValue(0), Description("The Z depth that represents the back stock surface when using back face methods.")]
		public double BackStockSurface
		{
			get
			{
				return this._BackStockSurface;
			}
			set
			{
				this._BackStockSurface = value;
			}
		}

		[XmlAttribute("VolumeMin"), DefaultValue("0,0,0")]
		public string VolumeMin
		{
			get
			{
				return this._VolumeMin.ToString();
			}
			set
			{
				this._VolumeMin = Point3F.Parse(value);
			}
		}

		[XmlAttribute("VolumeMax"), DefaultValue("0,0,0")]
		public string VolumeMax
		{
			get
			{
				return this._VolumeMax.ToString();
			}
			set
			{
				this._VolumeMax = Point3F.Parse(value);
			}
		}

		[Category("3D Profile"), Description("Corner to start profiling."), DefaultValue(Corner.BottomLeft)]
		public Corner StartCorner
		{
			get
			{
				return this._StartCorner;
			}
			set
			{
				this._StartCorner = value;
			}
		}

		[Category("3D Profile"), Description("Direction of long profile cut."), DefaultValue(ScanDirection.Horizontal)]
		public ScanDirection CutDirection
		{
			get
			{
				return this._CutDirection;
			}
			set
			{
				this._CutDirection = value;
			}
		}

		[Category("3D Profile"), DefaultValue(BasReliefTypes.FrontFace), Description("The method used to determine the toolpath from the 3D model.")]
		public BasReliefTypes ProfileMethod
		{
			get
			{
				return this._ProfileMethod;
			}
			set
			{
				this._ProfileMethod = value;
			}
		}

		[Category("3D Profile"), Description("The axis around which you would flip the stock to machine the back face."), DefaultValue(FlipAxisOption.X)]
		public FlipAxisOption FlipAxis
		{
			get
			{
				return this._FlipAxis;
			}
			set
			{
				this._FlipAxis = value;
			}
		}
	}
}
