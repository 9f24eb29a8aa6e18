using System;
using System.ComponentModel;
using ElroBex.Library;

namespace ElroBex.CAM
{
	/// <summary>
	/// A tool of a tool library; Index is its number, unique within the library.
	/// </summary>
	[Serializable]
	public class ToolDefinition : CBLibraryItem
	{
		private int _Index;

		private double _Diameter;

		private ToolProfiles _ToolProfile = ToolProfiles.BullNose;

		private double _CutFeedrate = 300.0;

		private double _PlungeFeedrate = 30.0;

		private int _SpindleSpeed;

		public ToolDefinition()
		{
		}

		public ToolDefinition(string name, int index)
			: base(name)
		{
			this._Index = index;
		}

		[Category("Tool"), Description("The number of the tool.")]
		public int Index
		{
			get
			{
				return this._Index;
			}
			set
			{
				this._Index = value;
			}
		}

		[Category("Tool"), Description("The diameter of the tool.")]
		public double Diameter
		{
			get
			{
				return this._Diameter;
			}
			set
			{
				this._Diameter = value;
			}
		}

		[Category("Tool"), Description("The shape of the cutter."), DefaultValue(ToolProfiles.BullNose)]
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

		[Category("Spindle Control"), DefaultValue(0)]
		public int SpindleSpeed
		{
			get
			{
				return this._SpindleSpeed;
			}
			set
			{
				this._SpindleSpeed = value;
			}
		}

		/// <summary>
		/// The name the tool's settings give it: number, diameter and cutter shape.
		/// </summary>
		public string GetDescriptiveName()
		{
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, "T{0} {1}mm {2}", this._Index, this._Diameter, this._ToolProfile);
		}

		/// <summary>
		/// Gives a new operation the tool's number, diameter, cutter shape, feeds and speed.
		/// </summary>
		public void ApplyToMOP(MachineOp mop)
		{
			mop.ToolNumber = this._Index;
			mop.ToolDiameter = this._Diameter;
			mop.ToolProfile = this._ToolProfile;
			mop.CutFeedrate = this._CutFeedrate;
			mop.PlungeFeedrate = this._PlungeFeedrate;
			if (mop is MOPFromGeometry)
				((MOPFromGeometry)mop).SpindleSpeed = this._SpindleSpeed;
		}
	}
}
