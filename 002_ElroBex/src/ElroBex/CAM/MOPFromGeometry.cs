using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace ElroBex.CAM
{
	/// <summary>
	/// A machining operation cut from drawing entities, named by their ids.
	/// </summary>
	[Serializable]
	public abstract class MOPFromGeometry : MachineOp
	{
		/// <summary>
		/// The ids of the entities the operation cuts; empty, never null, when none are chosen. A
		/// field, because the undo buffer records it by field name.
		/// </summary>
		public int[] PrimitiveIds = new int[0];

		private double _ClearancePlane = 1.5;

		private DepthRelativeToOption _DepthRelativeTo;

		private SpindleDirectionOptions _SpindleDirection = SpindleDirectionOptions.CW;

		private int _SpindleSpeed;

		private double _RoughingClearance;

		[Category("Cutting Depth"), Description("The clearance plane (offset from the work plane)")]
		public double ClearancePlane
		{
			get
			{
				return this._ClearancePlane;
			}
			set
			{
				this._ClearancePlane = value;
			}
		}

		[DefaultValue(DepthRelativeToOption.Absolute), Category("Cutting Depth")]
		public DepthRelativeToOption DepthRelativeTo
		{
			get
			{
				return this._DepthRelativeTo;
			}
			set
			{
				this._DepthRelativeTo = value;
			}
		}

		[DefaultValue(SpindleDirectionOptions.CW), Category("Spindle Control")]
		public SpindleDirectionOptions SpindleDirection
		{
			get
			{
				return this._SpindleDirection;
			}
			set
			{
				this._SpindleDirection = value;
			}
		}

		[DefaultValue(0), Category("Spindle Control")]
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

		[XmlElement("Stock"), DefaultValue(0.0), Category("Step Over")]
		public double RoughingClearance
		{
			get
			{
				return this._RoughingClearance;
			}
			set
			{
				this._RoughingClearance = value;
			}
		}

		public bool DependsOnEntity(int entityId)
		{
			return Array.IndexOf(this.PrimitiveIds, entityId) >= 0;
		}
	}
}
