using System;
using System.ComponentModel;

namespace ElroBex.CAM
{
	/// <summary>
	/// The holding tab settings of a profile: how tabs are placed, their shape and size. The tab
	/// positions themselves are the profile's Tabs list.
	/// </summary>
	[Serializable, TypeConverter(typeof(ExpandableObjectConverter))]
	public class HoldingTabInfo
	{
		private TabMethodOption _TabMethod = TabMethodOption.None;

		private HoldingTabStyles _TabStyle = HoldingTabStyles.Square;

		private double _Width;

		private double _Height;

		private int _NumberOfTabs;

		public HoldingTabInfo()
		{
		}

		/// <summary>
		/// A null source gives the default settings.
		/// </summary>
		public HoldingTabInfo(HoldingTabInfo src)
		{
			if (src == null)
				return;

			this._TabMethod = src._TabMethod;
			this._TabStyle = src._TabStyle;
			this._Width = src._Width;
			this._Height = src._Height;
			this._NumberOfTabs = src._NumberOfTabs;
		}

		/// <summary>
		/// Every caller passes false; the copy is the same either way.
		/// </summary>
		public HoldingTabInfo(HoldingTabInfo src, bool clone)
			: this(src)
		{
		}

		[DefaultValue(TabMethodOption.None), Description("How the holding tabs are placed.")]
		public TabMethodOption TabMethod
		{
			get
			{
				return this._TabMethod;
			}
			set
			{
				this._TabMethod = value;
			}
		}

		[DefaultValue(HoldingTabStyles.Square), Description("The shape of the holding tabs.")]
		public HoldingTabStyles TabStyle
		{
			get
			{
				return this._TabStyle;
			}
			set
			{
				this._TabStyle = value;
			}
		}

		[DefaultValue(0.0), Description("The width of each tab along the toolpath, excluding the cutter diameter.")]
		public double Width
		{
			get
			{
				return this._Width;
			}
			set
			{
				this._Width = value;
			}
		}

		[DefaultValue(0.0), Description("The height of each tab above the target depth.")]
		public double Height
		{
			get
			{
				return this._Height;
			}
			set
			{
				this._Height = value;
			}
		}

		[DefaultValue(0), Description("The number of tabs placed by the automatic methods.")]
		public int NumberOfTabs
		{
			get
			{
				return this._NumberOfTabs;
			}
			set
			{
				this._NumberOfTabs = value;
			}
		}

		/// <summary>
		/// Places the profile's tabs by the automatic method.
		/// </summary>
		public void AutoCalcTabs(MOPProfile mop)
		{
			throw new NotImplementedException();
		}
	}
}
