using System;
using System.ComponentModel;

namespace ElroBex.CAM
{
	/// <summary>
	/// The shape of a profile's side wall: straight, sloped or rounded.
	/// </summary>
	[Serializable, TypeConverter(typeof(ExpandableObjectConverter))]
	public class SideProfileInfo
	{
		private SideProfileMethod _Method = SideProfileMethod.None;

		private double _Angle;

		private double _Radius;

		public SideProfileInfo()
		{
		}

		/// <summary>
		/// A null source gives the default side profile.
		/// </summary>
		public SideProfileInfo(SideProfileInfo src)
		{
			if (src == null)
				return;

			this._Method = src._Method;
			this._Angle = src._Angle;
			this._Radius = src._Radius;
		}

		[DefaultValue(SideProfileMethod.None), Description("The shape of the side wall.")]
		public SideProfileMethod Method
		{
			get
			{
				return this._Method;
			}
			set
			{
				this._Method = value;
			}
		}

		[DefaultValue(0.0), Description("The angle of the side wall from vertical (Slope).")]
		public double Angle
		{
			get
			{
				return this._Angle;
			}
			set
			{
				this._Angle = value;
			}
		}

		[DefaultValue(0.0), Description("The radius of the side wall (Convex Radius, Concave Radius).")]
		public double Radius
		{
			get
			{
				return this._Radius;
			}
			set
			{
				this._Radius = value;
			}
		}
	}
}
