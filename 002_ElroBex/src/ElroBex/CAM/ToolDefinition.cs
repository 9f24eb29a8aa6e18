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

		/// <summary>
		/// The name the tool's settings give it: number, diameter and cutter shape.
		/// </summary>
		public string GetDescriptiveName()
		{
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, "T{0} {1}mm {2}", this._Index, this._Diameter, this._ToolProfile);
		}
	}
}
