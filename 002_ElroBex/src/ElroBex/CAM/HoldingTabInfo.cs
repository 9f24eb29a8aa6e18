using System;
using System.Collections.Generic;
using System.ComponentModel;
using ElroBex.CAD;
using ElroBex.Geom;
using ElroBex.UI;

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
			if (ElroBexUI.MainUI != null && ElroBexUI.MainUI.ActiveView != null)
				this._PlaceTabs(mop, ElroBexUI.MainUI.ActiveView.CADFile);
		}

		/// <summary>
		/// Replaces the profile's tabs by NumberOfTabs (4 when unset) spread evenly along each
		/// outline of its entities: every outline, only the outer ones (inside no other) or only
		/// the inner ones, by the method.
		/// </summary>
		internal void _PlaceTabs(MOPProfile mop, CADFile cadfile)
		{
			List<HoldingTab> tabs = new List<HoldingTab>();
			int count = this._NumberOfTabs > 0 ? this._NumberOfTabs : 4;
			List<Polyline> all = new List<Polyline>();
			List<EntityIdentifier> ids = new List<EntityIdentifier>();
			foreach (int id in mop.PrimitiveIds)
			{
				Entity e = cadfile.FindPrimitive(id);
				if (e == null)
					continue;
				Polyline[] polys = PolylineUtils.GetPolylines(e);
				for (int i = 0; i < polys.Length; i++)
				{
					EntityIdentifier eid = e is Region ? new EntityIdentifier(id, 0, i - 1) : new EntityIdentifier(id, i, 0);
					Polyline p = PolylineUtils.GetPolyline(e, false, true, eid);
					if (p == null || p.Points.Count < 2)
						continue;
					all.Add(p);
					ids.Add(eid);
				}
			}
			for (int k = 0; k < all.Count; k++)
			{
				bool inner = false;
				for (int j = 0; j < all.Count; j++)
				{
					if (j != k && all[j].Closed && all[j].PointInside((Point2F)all[k].FirstPoint))
						inner = true;
				}
				if ((this._TabMethod == TabMethodOption.AutomaticOuter && inner) || (this._TabMethod == TabMethodOption.AutomaticInner && !inner))
					continue;
				double perimeter = all[k].GetPerimeter();
				for (int n = 0; n < count; n++)
				{
					double t = (n + 0.5) / count;
					Vector2F normal = Vector2F.Undefined;
					HoldingTab tab = new HoldingTab();
					tab.ParentEntityID = ids[k];
					tab.ParametricPoint = all[k].GetParametricPoint((Point2F)all[k].PointAtLength(t * perimeter), ref normal);
					tab.Normal = normal;
					tabs.Add(tab);
				}
			}
			mop.Tabs = tabs;
		}
	}
}
