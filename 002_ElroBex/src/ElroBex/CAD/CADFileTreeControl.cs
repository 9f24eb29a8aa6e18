/*
 * A WinForms tree view mirrors a CADFile in three levels: a root node for the file, a Layers
 * branch with one node per layer and its entities as children, and a Machining branch with one
 * node per machining operation. LoadTree rebuilds every node from the file and subscribes to file,
 * layer and collection events, so later additions and removals update single nodes without a
 * reload. Three hashtables map model objects to their nodes so events and SelectObject can find a
 * node directly. A right-click stores the clicked node in m_rightclickednode and shows one of four
 * context menus, and every menu handler reads that field, so it must be set before any handler
 * runs. Most editing handlers add an undo point and record the state they are about to change in
 * the main UI's undo buffer before changing the file, then refresh the active view.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using ElroBex.UI;
using ElroBex.CAM;
using ElroBex.Geom;

namespace ElroBex.CAD
{
	/// <summary>
	/// Each node's Tag holds the model object it shows (CADFile, Layer, Entity, MachineOp or
	/// MachiningOptions), and every handler chooses its action by testing that Tag's type.
	/// </summary>
	public class CADFileTreeControl : System.Windows.Forms.TreeView
	{
		/// <summary>
		/// Only used by Dispose; nothing here assigns it, so it stays null unless set elsewhere.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The file being shown; assign it through the CADFile property so the tree is rebuilt.
		/// While it is null LoadTree leaves the tree empty.
		/// </summary>
		private CADFile m_CADFile = null;

		/// <summary>
		/// Root node for the file, recreated on every LoadTree; its Tag is the CADFile itself.
		/// </summary>
		private TreeNode m_node_cFile = null;
		/// <summary>
		/// Parent of all layer nodes. It has no Tag, so nodeTree_MouseDown recognises it by
		/// reference and nodeTree_BeforeLabelEdit refuses to rename it.
		/// </summary>
		private TreeNode m_node_cLayers = null;
		/// <summary>
		/// Parent of all operation nodes; its Tag is the file's MachiningOptions, which the
		/// machine-op handlers read as "act on every operation".
		/// </summary>
		private TreeNode m_node_cMachining = null;

		/// <summary>
		/// The four menus are built once in the constructor and reused for every right-click.
		/// </summary>
		private ContextMenu m_mnu_machop;
		private ContextMenu m_mnu_machining;
		private ContextMenu m_mnu_layer;
		private ContextMenu m_mnu_entity;

		/// <summary>
		/// Layer to TreeNode map, cleared and refilled by LoadTree; InsertLayer replaces an
		/// existing entry for the same layer after logging it.
		/// </summary>
		private Hashtable m_layernodes = null;
		/// <summary>
		/// Entity to TreeNode map, filled by InsertEntity and emptied per entity by RemoveEntity.
		/// </summary>
		private Hashtable m_entitynodes = null;
		/// <summary>
		/// MachineOp to TreeNode map, filled by InsertMOP and read by SelectObject.
		/// </summary>
		private Hashtable m_mopnodes = null;

		/// <summary>
		/// Node the current menu command acts on: set by a right-click, or by the Delete key to the
		/// selected node. It stays null until one of those happens.
		/// </summary>
		private TreeNode m_rightclickednode = null;

		/// <summary>
		/// Builds the context menus and wires the mouse, key and label-edit events; the node maps
		/// are created last, and the tree stays empty until CADFile is assigned.
		/// </summary>
		public CADFileTreeControl()
		{
			// Runs first so HideSelection, the size and the AfterSelect handler are in place
			// before the menus are built.
			this.InitializeComponent();

			//	machining operation items
			m_mnu_machop = new ContextMenu();
			// Items on this menu appear for both operation nodes and the Machining branch node, so
			// each handler tests the Tag to choose between one operation and all of them.
			MenuItem mnu_runmachining = new MenuItem(
				StringDecoder.Decode("RwBlAG4AZQByAGEAdABlACAAVABvAG8AbABwAGEAdABoAA=="));
			m_mnu_machop.MenuItems.Add(mnu_runmachining);
			mnu_runmachining.Click += new EventHandler(this.CreateMachineOpToolpath);
			MenuItem mnu_creategcode = new MenuItem(
				StringDecoder.Decode("QwByAGUAYQB0AGUAIABHAEMAbwBkAGUAIABGAGkAbABlAA=="));
			m_mnu_machop.MenuItems.Add(mnu_creategcode);
			mnu_creategcode.Click += new EventHandler(this.userCreateGCode);
			MenuItem mnu_showhidegeometry = new MenuItem(
				StringDecoder.Decode("UwBlAGwAZQBjAHQAIABEAHIAYQB3AGkAbgBnACAAbwBiAGoAZQBjAHQAcwA="));
			m_mnu_machop.MenuItems.Add(mnu_showhidegeometry);
			mnu_showhidegeometry.Click += new EventHandler(this.userShowGeometry);
			MenuItem mnu_toolpathstogeometry = new MenuItem(StringDecoder.Decode(""));
			m_mnu_machop.MenuItems.Add(mnu_toolpathstogeometry);
			mnu_toolpathstogeometry.Click += new EventHandler(this.userToolpathsToGeometry);
			MenuItem mnu_deletemop = new MenuItem(StringDecoder.Decode(""));
			m_mnu_machop.MenuItems.Add(mnu_deletemop);
			mnu_deletemop.Click += new EventHandler(this.userDelete);
			// mnu_template_sep and mnu_mov_mopsep get no Click handler, so choosing them runs
			// nothing from this control.
			MenuItem mnu_template_sep = new MenuItem(StringDecoder.Decode("LQA="));
			m_mnu_machop.MenuItems.Add(mnu_template_sep);
			MenuItem mnu_applytemplate = new MenuItem(StringDecoder.Decode("QQBwAHAAbAB5ACAAVABlAG0AcABsAGEAdABlACAAdABvACAATQBPAFAA"));
			mnu_applytemplate.Click += new EventHandler(this.userApplyTemplate);
			m_mnu_machop.MenuItems.Add(mnu_applytemplate);
			MenuItem mnu_copytotemplate = new MenuItem(StringDecoder.Decode(""));
			mnu_copytotemplate.Click += new EventHandler(this.userCopyToTemplate);
			m_mnu_machop.MenuItems.Add(mnu_copytotemplate);
			MenuItem mnu_mov_mopsep = new MenuItem(StringDecoder.Decode("LQA="));
			m_mnu_machop.MenuItems.Add(mnu_mov_mopsep);
			MenuItem mnu_move_up = new MenuItem(StringDecoder.Decode("TQBvAHYAZQAgAFUAcAA="));
			mnu_move_up.Click += new EventHandler(this.userMoveUp);
			m_mnu_machop.MenuItems.Add(mnu_move_up);
			MenuItem mnu_move_down = new MenuItem(StringDecoder.Decode("TQBvAHYAZQAgAEQAbwB3AG4A"));
			mnu_move_down.Click += new EventHandler(this.userMoveDown);
			m_mnu_machop.MenuItems.Add(mnu_move_down);
			MenuItem mnu_enable_disable = new MenuItem(StringDecoder.Decode("RQBuAGEAYgBsAGUAIAAvACAARABpAHMAYQBiAGwAZQA="));
			mnu_enable_disable.Click += new EventHandler(this.userEnableDisable);
			m_mnu_machop.MenuItems.Add(mnu_enable_disable);

			//	layers node items
			m_mnu_machining = new ContextMenu();
			// This single-item menu is shown only for the Layers branch node (see
			// nodeTree_MouseDown); its one command adds a layer.
			MenuItem mnu_addlayer = new MenuItem(
				StringDecoder.Decode("Ow=="));
			m_mnu_machining.MenuItems.Add(mnu_addlayer);
			mnu_addlayer.Click += new EventHandler(this.userAddLayer);

			//	layer items
			m_mnu_layer = new ContextMenu();
			// Commands for a single layer node; each handler returns at once unless
			// m_rightclickednode holds a Layer.
			MenuItem mnu_SetAsActiveLayer = new MenuItem(
				StringDecoder.Decode("UwBlAHQAIABhAHMAIABhAGMAdABpAHYAZQAgAGwAYQB5AGUAcgA="));
			m_mnu_layer.MenuItems.Add(mnu_SetAsActiveLayer);
			mnu_SetAsActiveLayer.Click += new EventHandler(SetActiveLayer);
			MenuItem mnu_HideLayer = new MenuItem(
				StringDecoder.Decode("SABpAGQAZQA="));
			m_mnu_layer.MenuItems.Add(mnu_HideLayer);
			mnu_HideLayer.Click += new EventHandler(HideLayer);
			MenuItem mnu_HideAllLayers = new MenuItem(
				StringDecoder.Decode("SABpAGQAZQAgAEEAbABsACAAQgB1AHQAIABUAGgAaQBzAA=="));
			m_mnu_layer.MenuItems.Add(mnu_HideAllLayers);
			mnu_HideAllLayers.Click += new EventHandler(DoHideAllLayers);
			MenuItem mnu_ShowLayer = new MenuItem(
				StringDecoder.Decode("UwBoAG8AdwA="));
			m_mnu_layer.MenuItems.Add(mnu_ShowLayer);
			mnu_ShowLayer.Click += new EventHandler(DoShowLayer);
			MenuItem mnu_ShowAllLayers = new MenuItem(
				StringDecoder.Decode("UwBoAG8AdwAgAEEAbABsAA=="));
			m_mnu_layer.MenuItems.Add(mnu_ShowAllLayers);
			mnu_ShowAllLayers.Click += new EventHandler(DoShowAllLayers);
			MenuItem mnu_DeleteLayer = new MenuItem(StringDecoder.Decode("DQAKAC0ACgA="));
			m_mnu_layer.MenuItems.Add(mnu_DeleteLayer);
			mnu_DeleteLayer.Click += new EventHandler(DoDeleteLayer);
			MenuItem mnu_ClearLayer = new MenuItem(StringDecoder.Decode("QwBsAGUAYQByAA=="));
			m_mnu_layer.MenuItems.Add(mnu_ClearLayer);
			mnu_ClearLayer.Click += new EventHandler(DeleteAllLayerPrimitives);
			MenuItem mnu_select_layer = 
				new MenuItem(StringDecoder.Decode("UwBlAGwAZQBjAHQAIABBAGwAbAAgAG8AbgAgAEwAYQB5AGUAcgA="));
			m_mnu_layer.MenuItems.Add(mnu_select_layer);
			mnu_select_layer.Click += new EventHandler(SelectAllLayerGeometry);

			//	entity items
			m_mnu_entity = new ContextMenu();
			// The only entity command, also reached through the Delete key via DeleteEntity().
			MenuItem mnu_DeleteEntity = new MenuItem(
				StringDecoder.Decode(""));
			m_mnu_entity.MenuItems.Add(mnu_DeleteEntity);
			mnu_DeleteEntity.Click += new EventHandler(this.DeleteEntity);

			//	setup
			this.LabelEdit = true;
			// LabelEdit is on for the whole tree, so nodeTree_BeforeLabelEdit has to cancel edits
			// on every node that is not a layer or an operation.
			this.MouseDown += new MouseEventHandler(nodeTree_MouseDown);
			this.KeyDown += new KeyEventHandler(nodeTree_KeyDown);
			this.BeforeLabelEdit += new NodeLabelEditEventHandler(nodeTree_BeforeLabelEdit);
			this.AfterLabelEdit += new NodeLabelEditEventHandler(nodeTree_AfterLabelEdit);

			// Created here rather than in LoadTree, so LoadTree can clear them even when no file
			// has ever been loaded.
			m_layernodes = new Hashtable();
			m_entitynodes = new Hashtable();
			m_mopnodes = new Hashtable();
		}

		/// <summary>
		/// Returns the Machining branch node of the latest load; it is null before a file is loaded
		/// and becomes a new node on every reload, so callers should not keep it.
		/// </summary>
		public TreeNode Machining
		{
			get
			{
				return this.m_node_cMachining;
			}
		}

		/// <summary>
		/// Copies toolpaths into the drawing as geometry: one operation if an operation node was
		/// right-clicked, otherwise every operation in the file.
		/// </summary>
		private void userToolpathsToGeometry(object sender, EventArgs e)
		{
			// With no valid licence a message is logged and the method returns before any undo
			// point is added.
			if (!Registration.Licence.IsValid())
			{
				ThisApplication.AddLogMessage(StringDecoder.Decode("RQB2AGEAbAB1AGEAdABpAG8AbgAgAHAAZQByAGkAbwBkACAAZQB4AHAAaQByAGUAZAAuACAAIABQAGwAZQBhAHMAZQAgAHIAZQBnAGkAcwB0AGUAcgAgAEMAYQBtAEIAYQBtACAAdABvACAAYwBvAG4AdABpAG4AdQBlAA=="));
				return;
			}

			//	undo
			ElroBexUI.MainUI.UndoBuffer.AddUndoPoint(StringDecoder.Decode(""));
			// The undo snapshot depends on the active layer: without one, the layer collection and
			// the file's ActiveLayer value are saved; with one, only that layer's entity list.
			// Both are recorded before any geometry is added.
			if (this.m_CADFile.ActiveLayer == null)
			{
				ElroBexUI.MainUI.UndoBuffer.Add(this.m_CADFile.Layers);
				ElroBexUI.MainUI.UndoBuffer.Add(this.m_CADFile, StringDecoder.Decode("QQBjAHQAaQB2AGUATABhAHkAZQByAA=="), true);
			}
			else
			{
				ElroBexUI.MainUI.UndoBuffer.Add(this.m_CADFile.ActiveLayer.Entities);
			}

			if (this.m_rightclickednode.Tag is MachineOp)
			{
				AddToolpathGeometry((MachineOp)this.m_rightclickednode.Tag);
			}
			else
			{
				// The Machining branch path has no Enabled check, so disabled operations are
				// converted as well.
				foreach (MachineOp op in this.m_CADFile.MachineOps)
				{
					AddToolpathGeometry(op);
				}
			}

			// A full reload builds nodes for the added entities, then the view is repainted to
			// show them.
			ReloadTree();
			ElroBexUI.MainUI.ActiveView.RefreshView();
		}

		//	copies the toolpaths of an operation into the drawing as geometry
		private void AddToolpathGeometry(MachineOp mop)
		{
			// Toolpaths2 is used only when the operation has no ToolPaths entries and is neither
			// MOPNCFile nor MOPDrill. For example, an operation with three ToolPaths and a
			// sequence has the sequence dropped, and its three polylines are copied instead.
			ToolpathSequence sequence = mop.Toolpaths2;
			if (sequence != null)
			{
				if ((mop.ToolPaths != null && mop.ToolPaths.Length > 0) || mop is MOPNCFile || mop is MOPDrill)
				{
					sequence = null;
				}
			}

			if (sequence != null)
			{
				// Toolpaths are added in CutOrder order, each value indexing sequence.Toolpaths; a
				// clone is added, not the operation's own polyline.
				foreach (int index in sequence.CutOrder)
				{
					Polyline toolpath = (Polyline)sequence.Toolpaths[index].Toolpath.Clone();
					double zoffset = sequence.Toolpaths[index].ZOffset;
					// The Z offset is applied as a translation only when it is nonzero; a ZOffset
					// of -2 moves the clone 2 units down in Z before it is added.
					if (zoffset != 0d)
					{
						Matrix4x4F transform = new Matrix4x4F();
						transform.Translate(0d, 0d, zoffset);
						toolpath.ApplyTransformation(transform);
					}
					this.m_CADFile.Add(toolpath);
				}
				// Returning here keeps the ToolPaths, G-code drill point and drill point branches
				// below from also adding geometry.
				return;
			}

			// Each toolpath polyline is added through the Polyline copy constructor.
			foreach (Polyline toolpath in mop.ToolPaths)
			{
				this.m_CADFile.Add(new Polyline(toolpath));
			}

			// NC file operations also contribute the drill points parsed from their G-code, one
			// PointList per group, when there are any.
			if (mop is MOPNCFile)
			{
				GCodeFile gcode = ((MOPNCFile)mop).gcode;
				if (gcode != null && gcode.DrillPoints != null && gcode.DrillPoints.Count > 0)
				{
					foreach (PointList drillpoints in gcode.DrillPoints)
					{
						this.m_CADFile.Add(new PointList(drillpoints));
					}
				}
			}

			// Drill operations contribute a single PointList holding every point GetPointList
			// returns.
			if (mop is MOPDrill)
			{
				Point3FArray points = ((MOPDrill)mop).GetPointList();
				if (points != null)
				{
					PointList pointlist = new PointList();
					pointlist.Points.AddRange(points.ToArray());
					this.m_CADFile.Add(pointlist);
				}
			}
		}

		/// <summary>
		/// Puts the view into entity-select mode; when the user confirms, SelectGeometry_ReturnOK
		/// replaces the operation's geometry. Only MOPFromGeometry nodes are handled.
		/// </summary>
		private void userShowGeometry(object sender, EventArgs e)
		{
			if (!(this.m_rightclickednode.Tag is MOPFromGeometry))
				return;

			EditMode mode = new EntitySelectEditMode(ElroBexUI.MainUI.ActiveView);
			mode.DefaultValue = null;
			// The confirm handler reads m_rightclickednode again, so a right-click on another node
			// before confirming changes which operation is updated.
			mode.OnReturnOK += new EventHandler(this.SelectGeometry_ReturnOK);
			ElroBexUI.MainUI.ActiveView.SetEditMode(mode);
			ElroBexUI.MainUI.ActiveView.RepaintEditMode();
		}

		/// <summary>
		/// Replaces the operation's PrimitiveIds with the IDs of the entities now selected in the
		/// active view, in the order the view lists them.
		/// </summary>
		private void SelectGeometry_ReturnOK(object sender, EventArgs e)
		{
			if (!(this.m_rightclickednode.Tag is MOPFromGeometry))
				return;

			MOPFromGeometry mop = (MOPFromGeometry)this.m_rightclickednode.Tag;

			//	undo
			ElroBexUI.MainUI.UndoBuffer.AddUndoPoint(StringDecoder.Decode(""));
			// PrimitiveIds is saved before it is overwritten, so undo restores the previous
			// geometry list.
			ElroBexUI.MainUI.UndoBuffer.Add(mop, StringDecoder.Decode("UAByAGkAbQBpAHQAaQB2AGUASQBkAHMA"));

			List<int> ids = new List<int>();
			foreach (Entity ent in ElroBexUI.MainUI.ActiveView.SelectedEntities)
			{
				ids.Add(ent.ID);
			}
			// An empty selection leaves the operation with an empty ID array.
			mop.PrimitiveIds = ids.ToArray();
		}

		/// <summary>
		/// Applies the active CAM template to the right-clicked operation. With no active template
		/// nothing changes, though the view and property grid are still refreshed.
		/// </summary>
		private void userApplyTemplate(object sender, EventArgs e)
		{
			if (!(this.m_rightclickednode.Tag is MachineOp))
				return;

			if (ElroBexUI.ActiveCAMTemplate != null)
			{
				//	undo
				ElroBexUI.MainUI.UndoBuffer.AddUndoPoint(StringDecoder.Decode("QQBwAHAAbAB5ACAAVABlAG0AcABsAGEAdABlAA=="));
				// The operation is saved before the template changes it.
				ElroBexUI.MainUI.UndoBuffer.Add((MachineOp)this.m_rightclickednode.Tag);

				ElroBexUI.ActiveCAMTemplate.ApplyTemplateToMOP((MachineOp)this.m_rightclickednode.Tag);
			}
			ElroBexUI.MainUI.ActiveView.RefreshView();
			ElroBexUI.MainUI.ObjectProperties.Refresh();
		}

		/// <summary>
		/// Copies the right-clicked operation's settings into the active template; the template,
		/// not the operation, is saved for undo because it is what changes.
		/// </summary>
		private void userCopyToTemplate(object sender, EventArgs e)
		{
			if (!(this.m_rightclickednode.Tag is MachineOp))
				return;

			if (ElroBexUI.ActiveCAMTemplate != null)
			{
				//	undo
				ElroBexUI.MainUI.UndoBuffer.AddUndoPoint(StringDecoder.Decode("QwBvAHAAeQAgAFQAZQBtAHAAbABhAHQAZQA="));
				ElroBexUI.MainUI.UndoBuffer.Add(ElroBexUI.ActiveCAMTemplate);

				ElroBexUI.ActiveCAMTemplate.CopyMOPToTemplate((MachineOp)this.m_rightclickednode.Tag);
			}
			ElroBexUI.MainUI.ActiveView.RefreshView();
		}


		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && this.components != null )
			{
				this.components.Dispose();
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// HideSelection false keeps the selected node highlighted while focus is in the drawing
        /// view; AfterSelect drives this_nodeSelect.
        /// </summary>
        private void InitializeComponent()
        {
            this.HideSelection = false;
            this.Size = new System.Drawing.Size(360, 328);
            this.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.this_nodeSelect);
        }

		///	<summary>
		/// Fully reload the tree.
		/// </summary>
		private void LoadTree()
		{
			// The nodes and all three maps are cleared first, so a null file leaves an empty tree
			// with no stale entries.
			Nodes.Clear();
			m_layernodes.Clear();
			m_entitynodes.Clear();
			m_mopnodes.Clear();

			if (this.m_CADFile == null)
				return;

			System.Reflection.Assembly myAssembly = System.Reflection.Assembly.GetExecutingAssembly();

			// The image list is built only once for the control's life; later reloads reuse it,
			// and layer icons made by GetLayerImageKey pile up in it. InsertEntity and InsertMOP
			// must use keys added here.
			if (this.ImageList == null)
			{
				ImageList = new ImageList();
				ImageList.ImageSize = new Size(16, 16);
				ImageList.Images.Add(StringDecoder.Decode("YQByAGMA"), new Bitmap(
					myAssembly.GetManifestResourceStream(StringDecoder.Decode("CgA="))));
				ImageList.Images.Add(StringDecoder.Decode("YwBpAHIAYwBsAGUA"), new Bitmap(
					myAssembly.GetManifestResourceStream(StringDecoder.Decode("CgA="))));
				ImageList.Images.Add(StringDecoder.Decode("ZQBuAHQAaQB0AHkA"), new Bitmap(
					myAssembly.GetManifestResourceStream(StringDecoder.Decode("CgA="))));
				ImageList.Images.Add(StringDecoder.Decode("EwA="), new Bitmap(
					myAssembly.GetManifestResourceStream(StringDecoder.Decode("CgA="))));
				ImageList.Images.Add(StringDecoder.Decode("ZgA="), new Bitmap(
					myAssembly.GetManifestResourceStream(StringDecoder.Decode("CgA="))));
				ImageList.Images.Add(StringDecoder.Decode("ZwBlAGEAcgA="), new Bitmap(
					myAssembly.GetManifestResourceStream(StringDecoder.Decode("CgA="))));
				ImageList.Images.Add(StringDecoder.Decode("bABpAG4AZQA="), new Bitmap(
					myAssembly.GetManifestResourceStream(StringDecoder.Decode("CgA="))));
				ImageList.Images.Add(StringDecoder.Decode("TQA="), new Bitmap(
					myAssembly.GetManifestResourceStream(StringDecoder.Decode("CgA="))));
				ImageList.Images.Add(StringDecoder.Decode("TgA="), new Bitmap(
					myAssembly.GetManifestResourceStream(StringDecoder.Decode("CgA="))));
				ImageList.Images.Add(StringDecoder.Decode("cAA="), new Bitmap(
					myAssembly.GetManifestResourceStream(StringDecoder.Decode("CgA="))));
				ImageList.Images.Add(StringDecoder.Decode("cwBxAHUAYQByAGUA"), new Bitmap(
					myAssembly.GetManifestResourceStream(StringDecoder.Decode("CgA="))));
				ImageList.Images.Add(StringDecoder.Decode("LAA="), new Bitmap(
					myAssembly.GetManifestResourceStream(StringDecoder.Decode("CgA="))));
				ImageList.Images.Add(StringDecoder.Decode("UwA="), new Bitmap(
					myAssembly.GetManifestResourceStream(StringDecoder.Decode("CgA="))));
				ImageList.Images.Add(StringDecoder.Decode("VA="), new Bitmap(
					myAssembly.GetManifestResourceStream(StringDecoder.Decode("QwBhAG0AQgBhAG0ALgBDAEEARAAuAGkAYwBvAG4AcwAuAHQAZQB4AHQALgBiAG0AcAA="))));
				ImageList.Images.Add(StringDecoder.Decode("WAA="), new Bitmap(
					myAssembly.GetManifestResourceStream(StringDecoder.Decode("CgA="))));
				ImageList.Images.Add(StringDecoder.Decode("KwA="), new Bitmap(
					myAssembly.GetManifestResourceStream(StringDecoder.Decode("CgA="))));
				ImageList.Images.Add(StringDecoder.Decode("WwA="), new Bitmap(
					myAssembly.GetManifestResourceStream(StringDecoder.Decode("CgA="))));
				ImageList.Images.Add(StringDecoder.Decode("fAA="), new Bitmap(
					myAssembly.GetManifestResourceStream(StringDecoder.Decode("CgA="))));
				ImageList.Images.Add(StringDecoder.Decode("VgA="), new Bitmap(
					myAssembly.GetManifestResourceStream(StringDecoder.Decode("CgA="))));
				ImageList.Images.Add(StringDecoder.Decode("YwBhAG0AXwAzAGQAcwB1AHIAZgBhAGMAZQA="), 
					Properties.Resources.bmp_3dsurface_add);
				ImageList.Images.Add(StringDecoder.Decode("UgA="), new Bitmap(
					myAssembly.GetManifestResourceStream(StringDecoder.Decode("CgA="))));
				ImageList.Images.Add(StringDecoder.Decode("cgA="), 
					Properties.Resources.bmp_engrave_add);
				ImageList.Images.Add(StringDecoder.Decode("ZwA="), 
					Properties.Resources.bmp_drill_add);
				ImageList.Images.Add(StringDecoder.Decode("egA="), 
					Properties.Resources.bmp_NC_add);
				ImageList.Images.Add(StringDecoder.Decode("cAA="), 
					Properties.Resources.bmp_pocket_add);
				ImageList.Images.Add(StringDecoder.Decode("cwBjAGEAbQBfADMAZABzAHUAcgBmAGEAYwBlADAA"), 
					Properties.Resources.bmp_profile_add);
				ImageList.Images.Add(StringDecoder.Decode("YwBhAG0AXwAzAGQAcwB1AHIAZgBhAGMAZQAwAA=="), 
					Properties.Resources.bmp_3dsurface_add0);
				ImageList.Images.Add(StringDecoder.Decode("ZAA="), 
					Properties.Resources.bmp_profile_add0);
			}

			// Handlers held by the operation and layer collections are cleared before this control
			// attaches its own again below.
			this.m_CADFile.MachineOps.ClearEvents();
			this.m_CADFile.Layers.ClearEvents();

			// The root text is the short file name, or a fixed decoded text when there is none,
			// the same rule CADFile_FilenameChanged uses.
			this.m_node_cFile = this.Nodes.Add(
				this.m_CADFile.ShortFilename == null? StringDecoder.Decode("VQBuAHQAaQB0AGwAZQBkAA==") :
				this.m_CADFile.ShortFilename);
			this.m_node_cFile.Tag = this.m_CADFile;
			this.m_node_cFile.ImageKey = StringDecoder.Decode("OgA=");
			this.m_node_cFile.SelectedImageKey = StringDecoder.Decode("OgA=");
			
			this.m_node_cLayers = this.m_node_cFile.Nodes.Add(StringDecoder.Decode("TABhAHkAZQByAHMA"));
			this.m_node_cLayers.ImageKey = StringDecoder.Decode("bgA=");
			this.m_node_cLayers.SelectedImageKey = StringDecoder.Decode("bgA=");
			
			this.m_node_cMachining = this.m_node_cFile.Nodes.Add(StringDecoder.Decode("TQBhAGMAaABpAG4AaQBuAGcA"));
			// Tagging this node with MachiningOptions makes a right-click show the operation menu
			// and a left click show the options in the property grid.
			this.m_node_cMachining.Tag = this.m_CADFile.MachiningOptions;
			this.m_node_cMachining.ImageKey = StringDecoder.Decode("ZwA=");
			this.m_node_cMachining.SelectedImageKey = StringDecoder.Decode("ZwA=");
			this.m_node_cMachining.Expand();
			
			this.m_node_cFile.Expand();

			this.m_CADFile.FilenameChanged += 
				new EventHandler(CADFile_FilenameChanged);
			// The window title is a decoded prefix followed by the file name.
			ThisApplication.TopWindow.Text = 
				StringDecoder.Decode("Q2FtQmFt") + (this.m_CADFile.ShortFilename == null? 
				StringDecoder.Decode("VQBuAHQAaQB0AGwAZQBkAA==") :
				this.m_CADFile.ShortFilename);

			// These subscriptions make later layer and operation additions appear through
			// InsertLayer and InsertMOP without a reload.
			this.m_CADFile.Layers.LayerAdded +=
				new EventHandler(m_CADFile_LayerAdded);
			this.m_CADFile.MachineOps.MOPAdded += 
				new EventHandler(MachineOps_MOPAdded);

			//	add the layers to the treeview
			foreach (Layer layer in this.m_CADFile.Layers)
			{
				//	create the layer node
				TreeNode node_Layer = InsertLayer(layer);
				//	add the entities on the layer
				foreach (Entity e in layer.Entities)
				{
					// Entities go under their layer's node in the order the layer lists them;
					// InsertLayer has already set that layer's entity added and removed handlers.
					InsertEntity(e, node_Layer);
				}
			}
			this.m_node_cLayers.Expand();

			//	add the machining operations to the treeview
			foreach (MachineOp mop in this.m_CADFile.MachineOps)
			{
				// Operations are inserted in collection order, which userMoveUp and userMoveDown
				// depend on, since they use the same index in the tree.
				InsertMOP(mop);
			}
			this.m_node_cMachining.Expand();

			// These two events redraw the icon of the layer losing and the layer gaining active
			// status.
			this.m_CADFile.ActiveLayerBeforeChange += 
				new EventHandler(m_CADFile_ActiveLayerBeforeChange);
			this.m_CADFile.ActiveLayerAfterChange += 
				new EventHandler(m_CADFile_ActiveLayerAfterChange);
		}

		/// <summary>
		/// Keeps the root node text and the window title in step with the file name.
		/// </summary>
		private void CADFile_FilenameChanged(object sender, EventArgs e)
		{
			this.m_node_cFile.Text = this.m_CADFile.ShortFilename == null? StringDecoder.Decode("VQBuAHQAaQB0AGwAZQBkAA==") :
				this.m_CADFile.ShortFilename;
			ThisApplication.TopWindow.Text = 
				StringDecoder.Decode("Q2FtQmFt") + this.m_node_cFile.Text;
		}

		/// <summary>
		/// Takes the sender as the layer becoming active and redraws its icon with the active
		/// marker; a non-layer sender, or a layer with no node, is ignored.
		/// </summary>
		private void m_CADFile_ActiveLayerAfterChange(object o, EventArgs e)
		{
			if (!(o is Layer))
				return;
			TreeNode node = (TreeNode)m_layernodes[o];
			if (node == null)
				return;

			string imgkey = GetLayerImageKey((Layer)o, true);
			node.ImageKey = imgkey;
			node.SelectedImageKey = imgkey;
		}

		/// <summary>
		/// Redraws the sender layer's icon without the active marker, before the active layer
		/// changes.
		/// </summary>
		private void m_CADFile_ActiveLayerBeforeChange(object o, EventArgs e)
		{
			if (!(o is Layer))
				return;
			TreeNode node = (TreeNode)m_layernodes[o];
			if (node == null)
				return;

			string imgkey = GetLayerImageKey((Layer)o, false);
			node.ImageKey = imgkey;
			node.SelectedImageKey = imgkey;
		}

		/// <summary>
		/// Attached to each layer's EntityUpdated. It searches the Layers branch for the node whose
		/// Tag is the sender itself, then refreshes that node's icon and text.
		/// </summary>
		private void UpdateLayerDisplay(object sender, EventArgs args)
		{
			foreach (TreeNode node_layer in this.m_node_cLayers.Nodes)
			{
				if (node_layer.Tag != null && node_layer.Tag == (Layer)sender)
				{
					Layer layer = (Layer)node_layer.Tag;
					UpdateLayerNode(node_layer, layer);
					node_layer.Text = layer.Name;
					break;
				}
			}
		}

		/// <summary>
		/// Recomputes the icon from the layer's current color, visibility and active state.
		/// </summary>
		private void UpdateLayerNode(TreeNode n, Layer layer)
		{
			string imgkey = GetLayerImageKey(layer);
			n.ImageKey = imgkey;
			n.SelectedImageKey = imgkey;
		}

		/// <summary>
		/// A left click shows operations, options and layers in the property grid, or selects an
		/// entity in the view. A right click opens the menu for the node's kind.
		/// </summary>
		private void nodeTree_MouseDown(
			object sender, 
			System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				TreeNode node = GetNodeAt(e.X, e.Y);
				if (node != null)
				{
					if (node.Tag is MachineOp || node.Tag is MachiningOptions || node.Tag is Layer)
					{
						ElroBexUI.MainUI.ObjectProperties.SelectedObject = node.Tag;
					}
					else if (node.Tag is Entity)
					{
						// An entity already selected is left alone, so clicking it does not
						// reselect it.
						if (!ElroBexUI.MainUI.ActiveView.IsSelected((Entity)node.Tag))
						{
							ElroBexUI.MainUI.ActiveView.Select((Entity)node.Tag);
						}
					}
				}
			}
			else if (e.Button == MouseButtons.Right)
			{
				TreeNode node = GetNodeAt(e.X, e.Y);
				if (node != null)
				{
					// The checks run in order: operations and options first, then the Layers
					// branch node by reference, then layers, then entities. The root node and
					// empty space open no menu.
					if (node.Tag is MachineOp || node.Tag is MachiningOptions)
					{
						// Stored before Show so the menu's Click handlers see the node that was
						// clicked.
						this.m_rightclickednode = node;
						m_mnu_machop.Show(this, new Point(e.X, e.Y));
					}
					else if (node == this.m_node_cLayers)
					{
						this.m_rightclickednode = node;
						m_mnu_machining.Show(this, new Point(e.X, e.Y));
					}
					else if (node.Tag is Layer)
					{
						this.m_rightclickednode = node;
						m_mnu_layer.Show(this, new Point(e.X, e.Y));
					}
					else if (node.Tag is Entity)
					{
						this.m_rightclickednode = node;
						m_mnu_entity.Show(this, new Point(e.X, e.Y));
					}
				}
			}
		}

		/// <summary>
		/// Toggles the operation's Enabled flag and swaps its icon between the normal key and the
		/// key with the disabled suffix, the same suffix InsertMOP adds.
		/// </summary>
		private void userEnableDisable(object sender, EventArgs e)
		{
			if (!(this.m_rightclickednode.Tag is MachineOp))
				return;

			MachineOp mop = (MachineOp)this.m_rightclickednode.Tag;
			mop.Enabled = !mop.Enabled;
			string imgkey = this.m_rightclickednode.ImageKey;
			if (!mop.Enabled)
			{
				imgkey = imgkey + StringDecoder.Decode("MAA=");
			}
			else
			{
				// Dropping the last character undoes the append only while the suffix is one
				// character long.
				imgkey = imgkey.Substring(0, imgkey.Length - 1);
			}
			this.m_rightclickednode.ImageKey = imgkey;
			this.m_rightclickednode.SelectedImageKey = imgkey;
			ElroBexUI.MainUI.ActiveView.RefreshView();
		}

		/// <summary>
		/// Swaps the operation with the one before it in MachineOps and moves its node to the same
		/// index. The loop starts at 1, so the first operation cannot move up.
		/// </summary>
		private void userMoveUp(object sender, EventArgs e)
		{
			if (!(this.m_rightclickednode.Tag is MachineOp))
				return;

			for (int i = 1; i < this.m_CADFile.MachineOps.Count; i++)
			{
				if (this.m_CADFile.MachineOps[i] == (MachineOp)this.m_rightclickednode.Tag)
				{
					MachineOp tmp = this.m_CADFile.MachineOps[i - 1];
					this.m_CADFile.MachineOps[i - 1] = (MachineOp)this.m_rightclickednode.Tag;
					this.m_CADFile.MachineOps[i] = tmp;

					this.m_node_cMachining.Nodes.Remove(this.m_rightclickednode);
					// For example, an operation at index 2 trades places with index 1 and its node
					// is reinserted at 1; this only matches if tree order equals collection order.
					this.m_node_cMachining.Nodes.Insert(i-1, this.m_rightclickednode);
					this.SelectedNode = this.m_rightclickednode;
					return;
				}
			}
		}

		/// <summary>
		/// Mirror of userMoveUp: the loop stops at Count - 2, so the last operation never moves
		/// down.
		/// </summary>
		private void userMoveDown(object sender, EventArgs e)
		{
			if (!(this.m_rightclickednode.Tag is MachineOp))
				return;

			for (int i = 0; i < this.m_CADFile.MachineOps.Count - 1; i++)
			{
				if (this.m_CADFile.MachineOps[i] == (MachineOp)this.m_rightclickednode.Tag)
				{
					MachineOp tmp = this.m_CADFile.MachineOps[i + 1];
					this.m_CADFile.MachineOps[i + 1] = (MachineOp)this.m_rightclickednode.Tag;
					this.m_CADFile.MachineOps[i] = tmp;

					this.m_node_cMachining.Nodes.Remove(this.m_rightclickednode);
					this.m_node_cMachining.Nodes.Insert(i+1, this.m_rightclickednode);
					this.SelectedNode = this.m_rightclickednode;
					return;
				}
			}
		}

		/// <summary>
		/// Writes G-code for one operation, or for the whole file from the Machining branch node.
		/// The busy indicator sits in try/finally, so it stops even on an early return or an
		/// exception.
		/// </summary>
		private void userCreateGCode(object sender, EventArgs e)
		{
			try
			{
				ElroBexUI.MainUI.ActiveView.StartThinking();
				if (this.m_rightclickednode.Tag is MachineOp)
				{
					MachineOp mop = (MachineOp)this.m_rightclickednode.Tag;
					string sRequestedFilename = this.m_rightclickednode.Text;

					// The node text is passed as the requested name; a null result aborts without
					// writing anything.
					string filename = CAMUtils.GetMainGCodeFilename(sRequestedFilename, false);
					if (filename == null)
						return;

					// Prompt asks Yes/No/Cancel: Yes rebuilds the toolpaths, No exports the
					// existing ones, Cancel aborts. IfNeeded passes false. Any other setting keeps
					// true.
					bool rebuildtoolpath = true;
					if (ElroBexUI.MainUI.ActiveView.CADFile.MachiningOptions.RebuildToolpathBeforePost == RebuildToolpathOptions.Prompt)
					{
						DialogResult res = ThisApplication.MsgBox(
							StringDecoder.Decode("VABoAGUAIABtAGEAYwBoAGkAbgBpAG4AZwAgAG8AcABlAHIAYQB0AGkAbwBuACAAdABvAG8AbABwAGEAdABoAHMAIABoAGEAdgBlAG4AJwB0ACAAYgBlAGUAbgAgAGcAZQBuAGUAcgBhAHQAZQBkAC4AIABHAGUAbgBlAHIAYQB0AGUAIAB0AG8AbwBsAHAAYQB0AGgAcwAgAG4AbwB3AD8A"),
							MessageBoxButtons.YesNoCancel,
							MessageBoxIcon.Question);
						if (res == DialogResult.Cancel)
						{
							return;
						}
						else if (res == DialogResult.No)
						{
							//	just export the gcode
							rebuildtoolpath = false;
						}
					}
					else if (ElroBexUI.MainUI.ActiveView.CADFile.MachiningOptions.RebuildToolpathBeforePost == RebuildToolpathOptions.IfNeeded)
					{
						rebuildtoolpath = false;
					}

					//	convert the MachineOp to gcode
					MachineOpToGCode opconverter = 
						new MachineOpToGCode(this.m_CADFile, mop, rebuildtoolpath);
					opconverter.OutFile = filename;
					opconverter.GenerateGCodeFile();
				}
				else if (this.m_rightclickednode.Tag is MachiningOptions)
				{
					ElroBexUI.MainUI.GenerateGCodeOutput();
				}
			}
			finally
			{
				ElroBexUI.MainUI.ActiveView.StopThinking();
			}
		}

		/// <summary>
		/// Delete sends the selected node to the same routines as the context menus; F2 starts
		/// renaming a layer or operation. Any other key goes to the active view.
		/// </summary>
		private void nodeTree_KeyDown(object sender, KeyEventArgs e)
		{
			bool handled = false;
			if (this.SelectedNode != null)
			{
				if (e.KeyCode == Keys.Delete)
				{
					// The shared delete routines read m_rightclickednode, so the selected node is
					// stored there first.
					this.m_rightclickednode = this.SelectedNode;

					if (this.SelectedNode.Tag is MachineOp)
					{
						DeleteMachineOp();
					}
					else if (this.SelectedNode.Tag is Layer)
					{
						DoDeleteLayer();
					}
					else if (this.SelectedNode.Tag is Entity)
					{
						DeleteEntity();
					}

					// Delete and F2 count as handled even when the node's type matches no branch,
					// so the view never receives those keys while a node is selected.
					handled = true;
				}
				else if (e.KeyCode == Keys.F2)
				{
					if (this.SelectedNode.Tag is Layer ||
						this.SelectedNode.Tag is MachineOp)
					{
						if (!this.SelectedNode.IsEditing)
						{
							this.SelectedNode.BeginEdit();
						}
					}

					handled = true;
				}
			}

			if (!handled)
			{
				ElroBexUI.MainUI.ActiveView.OnKeyDown(sender, e);
			}
		}

		/// <summary>
		/// Public entry point for a full rebuild from the current file.
		/// </summary>
		public void ReloadTree()
		{
			this.LoadTree();			
		}

		/// <summary>
		/// Adds a layer with the first free generated name, makes it active and starts renaming its
		/// node.
		/// </summary>
		private void userAddLayer(object sender, EventArgs e)
		{
			//	undo
			ElroBexUI.MainUI.UndoBuffer.AddUndoPoint(StringDecoder.Decode(""));
			ElroBexUI.MainUI.UndoBuffer.Add(this.m_CADFile.Layers);
			ElroBexUI.MainUI.UndoBuffer.Add(this.m_CADFile, StringDecoder.Decode("QQBjAHQAaQB2AGUATABhAHkAZQByAA=="), true);

			//	find a unique layer name
			string newlayerName = string.Empty;
			// The counter starts at 1 and rises until HasLayer rejects the formatted name; if the
			// names for 1 and 2 exist, 3 is used.
			int i = 1;
			while (true)
			{
				newlayerName = string.Format(StringDecoder.Decode("TABhAHkAZQByAHsAMAB9AA=="), i);
				if (!this.m_CADFile.HasLayer(newlayerName))
				{
					break;
				}
				i++;
			}

			//	add a layer
			Layer l = this.m_CADFile.CreateLayer(newlayerName);
			this.m_CADFile.SetActiveLayer(newlayerName);

			//	select the new layer node and begin editting its name
			TreeNode layernode = (TreeNode)this.m_layernodes[l];
			// The node exists only if creating the layer raised LayerAdded and so reached
			// InsertLayer; a null lookup skips the rename.
			this.SelectedNode = layernode;
			if (layernode != null)
				layernode.BeginEdit();
		}

		/// <summary>
		/// Applies a finished rename to the layer or operation. A null Label, as WinForms gives for
		/// a cancelled edit, or an unchanged name does nothing.
		/// </summary>
		private void nodeTree_AfterLabelEdit(
			object sender,
			System.Windows.Forms.NodeLabelEditEventArgs e)
		{
			if (e.Node == null || e.Node.Tag == null)
				return;

			if (e.Node.Tag is Layer)
			{
				Layer l = (Layer)e.Node.Tag;

				if (e.Label == null)
					return;
				else if (e.Label == l.Name)
					return;

				//	undo
				ElroBexUI.MainUI.UndoBuffer.AddUndoPoint(StringDecoder.Decode("UgBlAG4AYQBtAGUAIABMAGEAeQBlAHIA"));
				ElroBexUI.MainUI.UndoBuffer.Add(l, StringDecoder.Decode("TgBhAG0AZQA="), true);

				// A change of case alone skips the HasLayer test, so such a rename is never
				// rejected as a duplicate.
				if (e.Label.ToLower() == l.Name.ToLower())
				{
					l.Name = e.Label;
				}
				else
				{
					// A name used by another layer shows a message and cancels the edit, so the
					// node keeps its old text.
					if (this.m_CADFile.HasLayer(e.Label))
					{
						ThisApplication.MsgBox(StringDecoder.Decode("RAB1AHAAbABpAGMAYQB0AGUAIABMAGEAeQBlAHIAIABOAGEAbQBlACEA"));
						e.CancelEdit = true;
						return;
					}
					l.Name = e.Label;
				}

				this.m_CADFile.OnModified();
			}
			else if (e.Node.Tag is MachineOp)
			{
				MachineOp mop = (MachineOp)e.Node.Tag;

				if (e.Label == null)
					return;
				else if (e.Label == mop.Name)
					return;

				//	undo
				ElroBexUI.MainUI.UndoBuffer.AddUndoPoint(StringDecoder.Decode("UgBlAG4AYQBtAGUAIABNAE8AUAA="));
				ElroBexUI.MainUI.UndoBuffer.Add(mop, StringDecoder.Decode("TgBhAG0AZQA="), true);

				// An operation accepts any new label, even an empty one; an empty name makes
				// InsertMOP generate a numbered label on the next reload.
				mop.Name = e.Label;
				this.m_CADFile.OnModified();
			}
		}

		/// <summary>
		/// Only layer and operation nodes can be renamed; untagged nodes, such as the Layers
		/// branch, and every other Tag type are refused.
		/// </summary>
		private void nodeTree_BeforeLabelEdit(
			object sender, 
			System.Windows.Forms.NodeLabelEditEventArgs e)
		{
			if (e.Node == null || e.Node.Tag == null)
			{
				e.CancelEdit = true;
				return;
			}

			if (e.Node.Tag is Layer)
			{
				return;
			}
			else if (e.Node.Tag is MachineOp)
			{
				return;
			}

			e.CancelEdit = true;
		}

		/// <summary>
		/// Makes the right-clicked layer active by name after saving the file's ActiveLayer value;
		/// the icons change through the active-layer events hooked in LoadTree.
		/// </summary>
		private void SetActiveLayer(object sender, EventArgs e)
		{
			if (!(this.m_rightclickednode.Tag is Layer))
				return;

			//	undo
			ElroBexUI.MainUI.UndoBuffer.AddUndoPoint(StringDecoder.Decode("UwBlAHQAIABBAGMAdABpAHYAZQAgAEwAYQB5AGUAcgA="));
			ElroBexUI.MainUI.UndoBuffer.Add(this.m_CADFile, StringDecoder.Decode("QQBjAHQAaQB2AGUATABhAHkAZQByAA=="), true);

			this.m_CADFile.SetActiveLayer(
				((Layer)this.m_rightclickednode.Tag).Name);
		}

		/// <summary>
		/// Only changes the view's selection, so no undo point is added.
		/// </summary>
		private void SelectAllLayerGeometry(object sender, EventArgs e)
		{
			if (!(this.m_rightclickednode.Tag is Layer))
				return;

			ElroBexUI.MainUI.ActiveView.SelectAllLayerGeometry(
				(Layer)this.m_rightclickednode.Tag);
		}

		/// <summary>
		/// Hides the right-clicked layer. Its node icon is not redrawn here; Update is called on
		/// the layer instead, while the all-layers handlers call UpdateLayerNode directly.
		/// </summary>
		private void HideLayer(object sender, EventArgs e)
		{
			if (!(this.m_rightclickednode.Tag is Layer))
				return;

			//	undo
			ElroBexUI.MainUI.UndoBuffer.AddUndoPoint(StringDecoder.Decode("SABpAGQAZQAgAEwAYQB5AGUAcgA="));
			ElroBexUI.MainUI.UndoBuffer.Add((Layer)this.m_rightclickednode.Tag, StringDecoder.Decode("VgBpAHMAaQBiAGwAZQA="), true);

			((Layer)this.m_rightclickednode.Tag).Visible = false;
			((Layer)this.m_rightclickednode.Tag).Update();
			ElroBexUI.MainUI.ActiveView.RefreshView();
		}

		/// <summary>
		/// One undo point covers the whole command; each currently visible layer's Visible value is
		/// saved, then every layer except the right-clicked one is hidden.
		/// </summary>
		private void DoHideAllLayers(object sender, EventArgs e)
		{
			if (!(this.m_rightclickednode.Tag is Layer))
				return;

			//	undo
			ElroBexUI.MainUI.UndoBuffer.AddUndoPoint(StringDecoder.Decode("SABpAGQAZQAgAEEAbABsACAAQgB1AHQAIABUAGgAaQBzACAATABhAHkAZQByAA=="));

			foreach (TreeNode node in this.m_node_cLayers.Nodes)
			{
				if (node.Tag is Layer)
				{
					Layer layer = (Layer)node.Tag;
					if (layer.Visible)
					{
						//	undo
						ElroBexUI.MainUI.UndoBuffer.Add(layer, StringDecoder.Decode("VgBpAHMAaQBiAGwAZQA="), true);

						if (layer != (Layer)this.m_rightclickednode.Tag)
						{
							layer.Visible = false;
							UpdateLayerNode(node, layer);
						}
					}
				}
			}

			((Layer)this.m_rightclickednode.Tag).Visible = true;
			((Layer)this.m_rightclickednode.Tag).Update();
			ElroBexUI.MainUI.ActiveView.RefreshView();
		}

		/// <summary>
		/// Works from any layer's menu without checking the right-clicked node; only hidden layers
		/// are saved and changed, each one's icon redrawn as it is shown.
		/// </summary>
		private void DoShowAllLayers(object sender, EventArgs e)
		{
			//	undo
			ElroBexUI.MainUI.UndoBuffer.AddUndoPoint(StringDecoder.Decode("UwBoAG8AdwAgAEEAbABsACAATABhAHkAZQByAHMA"));

			foreach (TreeNode node in this.m_node_cLayers.Nodes)
			{
				if (node.Tag is Layer)
				{
					Layer layer = (Layer)node.Tag;
					if (!layer.Visible)
					{
						//	undo
						ElroBexUI.MainUI.UndoBuffer.Add(layer, StringDecoder.Decode("VgBpAHMAaQBiAGwAZQA="), true);

						layer.Visible = true;
						UpdateLayerNode(node, layer);
					}
				}
			}
			ElroBexUI.MainUI.ActiveView.RefreshView();
		}

		/// <summary>
		/// Shows the right-clicked layer, saving its previous Visible value first.
		/// </summary>
		private void DoShowLayer(object sender, EventArgs e)
		{
			if (!(this.m_rightclickednode.Tag is Layer))
				return;

			//	undo
			ElroBexUI.MainUI.UndoBuffer.AddUndoPoint(StringDecoder.Decode("UwBoAG8AdwAgAEwAYQB5AGUAcgA="));
			ElroBexUI.MainUI.UndoBuffer.Add((Layer)this.m_rightclickednode.Tag, StringDecoder.Decode("VgBpAHMAaQBiAGwAZQA="), true);

			((Layer)this.m_rightclickednode.Tag).Visible = true;
			((Layer)this.m_rightclickednode.Tag).Update();
			ElroBexUI.MainUI.ActiveView.RefreshView();
		}

		/// <summary>
		/// Menu entry point; the parameterless overload is also used by the Delete key.
		/// </summary>
		private void DoDeleteLayer(object sender, EventArgs e)
		{
			DoDeleteLayer();
		}

		/// <summary>
		/// Removes the right-clicked layer after an OK/Cancel confirmation; the ActiveLayer value
		/// and layer collection are saved before the prompt.
		/// </summary>
		private void DoDeleteLayer()
		{
			if (!(this.m_rightclickednode.Tag is Layer))
				return;

			//	undo
			ElroBexUI.MainUI.UndoBuffer.AddUndoPoint(StringDecoder.Decode("RABlAGwAZQB0AGUAIABMAGEAeQBlAHIA"));
			ElroBexUI.MainUI.UndoBuffer.Add(this.m_CADFile, StringDecoder.Decode("QQBjAHQAaQB2AGUATABhAHkAZQByAA=="), true);
			ElroBexUI.MainUI.UndoBuffer.Add(this.m_CADFile.Layers);

			if (ThisApplication.MsgBox(string.Format(StringDecoder.Decode(""), 
				this.m_rightclickednode.Text), MessageBoxButtons.OKCancel) == DialogResult.OK)
			{
				// SuspendEvents stays on through the removal and the active-layer reassignment and
				// is turned off before OnModified.
				this.m_CADFile.SuspendEvents = true;
				this.m_CADFile.Layers.Remove((Layer)this.m_rightclickednode.Tag);
				// The removed node's Tag still refers to the layer, so it can be compared with
				// ActiveLayer. If that layer was active, the last remaining layer becomes active:
				// with three layers, the one now at index 1.
				this.m_rightclickednode.Remove();

				//	if we have removed the active layer, set the 
				//	active layer to the last remaining layer
				if (this.m_CADFile.ActiveLayer == (Layer)this.m_rightclickednode.Tag)
				{
					if (this.m_CADFile.Layers.Count > 0)
						this.m_CADFile.ActiveLayer = this.m_CADFile.Layers[this.m_CADFile.Layers.Count - 1];
					else
						this.m_CADFile.ActiveLayer = null;
				}
				this.m_CADFile.SuspendEvents = false;
				this.m_CADFile.OnModified();
				ElroBexUI.MainUI.ActiveView.RefreshView();
			}
		}

		
		/// <summary>
		/// Clears every entity from the right-clicked layer after confirmation; here the undo point
		/// is added only once the user confirms.
		/// </summary>
		private void DeleteAllLayerPrimitives(object sender,	System.EventArgs e)
		{
			if (!(this.m_rightclickednode.Tag is Layer))
				return;

			if (ThisApplication.MsgBox(string.Format(StringDecoder.Decode("UgBlAG0AbwB2AGUAIABhAGwAbAAgAHQAaABlACAAcAByAGkAbQBpAHQAaQB2AGUAcwAgAGkAbgAgAGwAYQB5AGUAcgAgAHsAMAB9AD8A"), 
				this.m_rightclickednode.Text), MessageBoxButtons.OKCancel) == DialogResult.OK)
			{
				//	undo
				ElroBexUI.MainUI.UndoBuffer.AddUndoPoint(StringDecoder.Decode("QwBsAGUAYQByACAATABhAHkAZQByAA=="));
				ElroBexUI.MainUI.UndoBuffer.Add(((Layer)this.m_rightclickednode.Tag).Entities);

				((Layer)this.m_rightclickednode.Tag).Entities.Clear();
				// The child nodes are cleared directly instead of waiting for removal events.
				this.m_rightclickednode.Nodes.Clear();
				this.m_CADFile.OnModified();
				ElroBexUI.MainUI.ActiveView.RefreshView();
			}
		}
		
		private void DeleteEntity(object sender, EventArgs e)
		{
			DeleteEntity();
		}

		/// <summary>
		/// Deletes the right-clicked entity after confirmation, saving the entity list of its
		/// parent layer for undo.
		/// </summary>
		private void DeleteEntity()
		{
			if (!(this.m_rightclickednode.Tag is Entity))
				return;

			if (ThisApplication.MsgBox(string.Format(StringDecoder.Decode("AHsAMAB9AA=="), 
				this.m_rightclickednode.Text), MessageBoxButtons.OKCancel) == DialogResult.OK)
			{
				//	undo
				ElroBexUI.MainUI.UndoBuffer.AddUndoPoint(StringDecoder.Decode("RABlAGwAZQB0AGUAIABFAG4AdABpAHQAeQA="));
				// The cast assumes the entity's Parent is a Layer.
				ElroBexUI.MainUI.UndoBuffer.Add(
					((Layer)((Entity)this.m_rightclickednode.Tag).Parent).Entities);

				this.m_CADFile.RemovePrimitive((Entity)this.m_rightclickednode.Tag);
				this.m_rightclickednode.Remove();

				ElroBexUI.MainUI.ActiveView.RefreshView();
			}
		}

		/// <summary>
		/// Deletes the right-clicked operation after confirmation; the operation collection is
		/// saved for undo first.
		/// </summary>
		private void DeleteMachineOp()
		{
			if (!(this.m_rightclickednode.Tag is MachineOp))
				return;

			if (ThisApplication.MsgBox(string.Format(StringDecoder.Decode("VABoAGkAcwAgAG8AcABlAHIAYQB0AGkAbwBuACAARABFAEwARQBUAEUAUwAgAHQAaABlACAAdABvAG8AbABwAGEAdABoAHMAIABnAGUAbgBlAHIAYQB0AGUAZAAgAGYAbwByAA=="),
				this.m_rightclickednode.Text), MessageBoxButtons.OKCancel) == DialogResult.OK)
			{
				//	undo
				ElroBexUI.MainUI.UndoBuffer.AddUndoPoint(StringDecoder.Decode("RABlAGwAZQB0AGUAIABNAGEAYwBoAGkAbgBlAE8AcAA="));
				ElroBexUI.MainUI.UndoBuffer.Add(ElroBexUI.MainUI.ActiveView.CADFile.MachineOps);

				this.m_CADFile.MachineOps.Remove((MachineOp)this.m_rightclickednode.Tag);
				this.m_rightclickednode.Remove();
				ElroBexUI.MainUI.ActiveView.RefreshView();
			}
		}

		private void userDelete(object sender, EventArgs e)
		{
			DeleteMachineOp();
		}

		//	The image for layers is a small icon representing the 
		//	color, active and visibility state of the layer

		private string GetLayerImageKey(Layer l)
		{
			// The active flag comes from comparing the file's ActiveLayer with this layer by
			// reference.
			return GetLayerImageKey(l, this.m_CADFile.ActiveLayer == l);
		}

		/// <summary>
		/// Returns an image-list key for the layer's look, drawing and caching the icon on first
		/// use.
		/// </summary>
		private string GetLayerImageKey(Layer l, bool isactive)
		{
			// The key encodes the color's R, G and B, the active flag and the visibility flag, so
			// each distinct combination has one cached bitmap. A red layer that is visible has one
			// key when active and another when not.
			string imagekey = string.Format(
				StringDecoder.Decode("ewAwAH0AXwB7ADEAfQBfAHsAMgB9AF8AewAzAH0AXwB7ADQAfQBfAHsANQB9AA=="),
				l.Color.R,
				l.Color.G,
				l.Color.B,
				isactive ? 1 : 0,
				l.Visible ? 1 : 0);
			if (!this.ImageList.Images.ContainsKey(imagekey))
			{
				//	create the image and add it to the imagelist
				Bitmap bmp = new Bitmap(16, 16);
				Graphics gfx = Graphics.FromImage(bmp);

				// The outline is a parallelogram between y 3 and 11. The shadow, the same shape
				// lower down (y 8 to 15), is filled first so the colored shape sits over it.
				Point[] outline = {
								  new Point(0, 11),
								  new Point(4, 3),
								  new Point(15, 3),
								  new Point(11, 11)
							  };

				Point[] shadow = { 
								 new Point(0, 15),
								 new Point(4, 8),
								 new Point(15, 8),
								 new Point(11, 15)
							 };
				// The active marker is a triangle at the left edge, from (0,4) to (8,8) to (0,12).
				Point[] arrow = { new Point(0, 4), new Point(8, 8), 
									 new Point(0, 12)
								 };

				Brush br = new SolidBrush(l.Color);
				// Shadow and border are dark slate gray for a visible layer and light gray for a
				// hidden one.
				gfx.FillPolygon((l.Visible ? Brushes.DarkSlateGray : Brushes.LightGray), shadow);
				gfx.FillPolygon(br, outline);
				gfx.DrawPolygon((l.Visible ? Pens.DarkSlateGray : Pens.LightGray), outline);
				if (isactive)
				{
					gfx.FillPolygon(Brushes.Lime, arrow);
					gfx.DrawPolygon(Pens.Black, arrow);
				}
				this.ImageList.Images.Add(imagekey, bmp);
			}
			return imagekey;
		}

		/// <summary>
		/// Appends a node for the layer under the Layers branch, so nodes appear in call order, and
		/// connects the layer's events to this control.
		/// </summary>
		public TreeNode InsertLayer(Layer layer)
		{
			TreeNode n = m_node_cLayers.Nodes.Add(layer.Name);
			n.Tag = layer;

			// The layer's handlers are cleared before UpdateLayerDisplay is attached, so each
			// reload leaves one attachment from this control.
			layer.ClearEvents();
			layer.EntityUpdated += 
				new EventHandler(UpdateLayerDisplay);

			//	add the entity added/removed handlers
			layer.Entities.SetEntityAddedHandler(
				new EventHandler(this.EntityAdded));
			layer.Entities.SetEntityRemovedHandler(
				new EventHandler(this.EntityRemoved));

			string imgkey = GetLayerImageKey(layer);
			n.ImageKey = imgkey;
			n.SelectedImageKey = imgkey;

			//	expand the node if its the current layer
			if (this.m_CADFile.ActiveLayer == layer)
				n.Expand();

			// A layer already in the map is logged and its entry replaced, so the map points to
			// the newest node; the older node stays in the tree.
			if (m_layernodes.ContainsKey(layer))
			{
				ThisApplication.AddLogMessage(2, StringDecoder.Decode("RAB1AHAAbABpAGMAYQB0AGUAIABsAGEAeQBlAHIAIABpAG4AZABlAHgAIABpAG4AIABmAGkAbABlACAAdAByAGUAZQA="));
				m_layernodes.Remove(layer);
			}
			m_layernodes.Add(layer, n);
			return n;
		}

		/// <summary>
		/// Adds a node for each layer the file reports as added.
		/// </summary>
		void m_CADFile_LayerAdded(object sender, EventArgs e)
		{
			if (!(sender is Layer))
				return;

			this.InsertLayer((Layer)sender);
		}

		
		/// <summary>
		/// Creates a child node under the given layer node, labelled with a shortened type name and
		/// the entity's ID, and records it in m_entitynodes.
		/// </summary>
		private TreeNode InsertEntity(Entity e, TreeNode layernode)
		{
			string tp = e.GetType().ToString();
			// If the full type name starts with the first decoded prefix its first 7 characters
			// are dropped, and if what remains starts with the second, 4 more are dropped.
			if (tp.StartsWith(StringDecoder.Decode("Cw=="))) tp = tp.Substring(7, tp.Length - 7);
			if (tp.StartsWith(StringDecoder.Decode("QwBBAEQALgA="))) tp = tp.Substring(4, tp.Length - 4);
			
			TreeNode n = layernode.Nodes.Add(
				string.Format(StringDecoder.Decode("ewAwAH0AIAAoAHsAMQB9ACkA"), 
				tp, e.ID));
			n.Tag = e;

			//	if the entity has no node icon, it just uses the default
			if (e is Arc)
			{
				// The first matching type test picks the icon, so a subclass of an earlier tested
				// class gets that class's icon; unmatched types get the generic key.
				n.ImageKey = StringDecoder.Decode("YQByAGMA");
			}
			else if (e is Circle)
			{
				n.ImageKey = StringDecoder.Decode("YwBpAHIAYwBsAGUA");
			}
			else if (e is Line)
			{
				n.ImageKey = StringDecoder.Decode("bABpAG4AZQA=");
			}
			else if (e is PointList)
			{				
				n.ImageKey = StringDecoder.Decode("cAA=");
			}
			else if (e is PolyRectangle)
			{
				n.ImageKey = StringDecoder.Decode("cwBxAHUAYQByAGUA");
			}
			else if (e is Polyline)
			{				
				n.ImageKey = StringDecoder.Decode("VA==");
			}
			else if (e is Region)
			{
				n.ImageKey = StringDecoder.Decode("Ug==");
			}
			else if (e is Spline)
			{
				n.ImageKey = StringDecoder.Decode("UwA=");
			}
			else if (e is Surface)
			{
				n.ImageKey = StringDecoder.Decode("TQBlAHMAaAA=");
			}
			else if (e is MText)
			{
				n.ImageKey = StringDecoder.Decode("dABlAHgAdAA=");
			}
			else
			{
				n.ImageKey = StringDecoder.Decode("ZQBuAHQAaQB0AHkA");
			}
			n.SelectedImageKey = n.ImageKey;

			//	add additional info
			if (this.m_entitynodes.ContainsKey(e))
			{
				// As with layers, a duplicate entity is logged and the map is pointed at the new
				// node.
				ThisApplication.AddLogMessage(2, StringDecoder.Decode("RAB1AHAAbABpAGMAYQB0AGUAIABlAG4AdABpAHQAeQAgAGkAbgBkAGUAeAAgAGkAbgAgAGYAaQBsAGUAIAB0AHIAZQBlAA=="));
				m_entitynodes.Remove(e);
			}
			this.m_entitynodes.Add(e, n);
			return n;
		}

		/// <summary>
		/// Removes the entity's node, if it has one, and its map entry; exceptions are logged, not
		/// thrown.
		/// </summary>
		public void RemoveEntity(Entity e)
		{
			try
			{
				TreeNode nodetoremove =
					(TreeNode)this.m_entitynodes[e];
				// Moving the selection to the Layers branch first raises AfterSelect on an
				// untagged node, which clears the view's selection through this_nodeSelect.
				if (this.SelectedNode == nodetoremove)
					this.SelectedNode = this.m_node_cLayers;
				if (nodetoremove != null)
					nodetoremove.Remove();
				// Removing a key the map lacks does nothing, so entities without a node pass
				// through quietly.
				this.m_entitynodes.Remove(e);
			}
			catch(Exception exception)
			{
				ThisApplication.AddLogMessage(exception.Message);
			}
		}

		/// <summary>
		/// Adds a node only for an entity whose Parent is a Layer that already has a node;
		/// otherwise it returns null.
		/// </summary>
		public TreeNode InsertEntity(Entity e)
		{
			if (!(e.Parent is Layer))
				return null;
			TreeNode layernode =
				(TreeNode)this.m_layernodes[e.Parent];
			if(layernode != null)
				return InsertEntity(e, layernode);
			return null;
		}

		/// <summary>
		/// Hooked on each layer's entity list by InsertLayer; it removes the node of the entity
		/// that was removed.
		/// </summary>
		void EntityRemoved(object sender, EventArgs e)
		{
			if (!(sender is Entity))
				return;

			this.RemoveEntity((Entity)sender);
		}

		/// <summary>
		/// Hooked like EntityRemoved; it adds a node for the entity that was added.
		/// </summary>
		void EntityAdded(object sender, EventArgs e)
		{
			if (!(sender is Entity))
				return;

			this.InsertEntity((Entity)sender);
		}

		/// <summary>
		/// Appends a node for the operation under the Machining branch, with a type label and icon
		/// chosen by its runtime type.
		/// </summary>
		public TreeNode InsertMOP(MachineOp mop)
		{
			string mopstr = StringDecoder.Decode("TQBPAFAA");
			string imgkey = StringDecoder.Decode("UgA=");
			if (mop is MOP3DSurface)
			{
				mopstr = StringDecoder.Decode("OQBEAA==");
				imgkey = StringDecoder.Decode("YwBhAG0AXwAzAGQAcwB1AHIAZgBhAGMAZQA=");
			}
			else if (mop is MOPDrill)
			{
				mopstr = StringDecoder.Decode("RABSAEkATABMAA==");
				imgkey = StringDecoder.Decode("ZwA=");
			}
			else if (mop is MOPEngrave)
			{
				mopstr = StringDecoder.Decode("RQBuAGcAcgBhAHYAZQA=");
				imgkey = StringDecoder.Decode("cgA=");
			}
			else if (mop is MOPNCFile)
			{
				mopstr = StringDecoder.Decode("TgBDAEYASQBMAEUA");
				imgkey = StringDecoder.Decode("egA=");
			}
			else if (mop is MOPPocket)
			{
				mopstr = StringDecoder.Decode("UABvAGMAawBlAHQA");
				imgkey = StringDecoder.Decode("cAA=");
			}
			else if (mop is MOPProfile)
			{
				mopstr = StringDecoder.Decode("UABSAE8ARgBJAEwARQA=");
				imgkey = StringDecoder.Decode("cwBjAGEAbQBfADMAZABzAHUAcgBmAGEAYwBlADAA");
			}
			// MOPBasRelief is tested in a separate if, so it overrides any match from the chain
			// above.
			if (mop is MOPBasRelief)
			{
				mopstr = StringDecoder.Decode("QgBBAFMAUgBFAEwA");
				imgkey = StringDecoder.Decode("ZAA=");
			}

			// Disabled operations use the key with the disabled suffix, which userEnableDisable
			// adds and removes.
			if (!mop.Enabled)
				imgkey = imgkey + StringDecoder.Decode("MAA=");

			string name = null;
			// Unnamed operations are labelled with their position and type label: with two nodes
			// already present, an unnamed pocket operation gets number 3.
			if(mop.Name == null || mop.Name.Length == 0)
				name = string.Format(StringDecoder.Decode("ewAxAH0AIAAoAHsAMAB9ACkA"), this.m_node_cMachining.Nodes.Count+1, mopstr);
			else
				name = mop.Name;

			TreeNode n = this.m_node_cMachining.Nodes.Add(name);
			n.Tag = mop;
			n.ImageKey = imgkey;
			n.SelectedImageKey = n.ImageKey;

			//	add additional info
			if (this.m_mopnodes.ContainsKey(mop))
			{
				// A duplicate operation is logged and the map is pointed at the new node.
				ThisApplication.AddLogMessage(2, StringDecoder.Decode("RAB1AHAAbABpAGMAYQB0AGUAIABNAE8AUAAgAGkAbgBkAGUAeAAgAGkAbgAgAGYAaQBsAGUAIAB0AHIAZQBlAA=="));
				m_mopnodes.Remove(mop);
			}
			this.m_mopnodes.Add(mop, n);
			return n;
		}

		/// <summary>
		/// Adds a node for each operation the collection reports as added.
		/// </summary>
		void MachineOps_MOPAdded(object sender, EventArgs e)
		{
			if (!(sender is MachineOp))
				return;
			this.InsertMOP((MachineOp)sender);
		}

		/// <summary>
		/// Selects the node for a layer, entity or operation through the matching map; an object
		/// with no node sets the selection to null.
		/// </summary>
		public void SelectObject(object o)
		{
			TreeNode node = null;
			if (o is Layer)
			{
				node = (TreeNode)this.m_layernodes[o];
			}
			else if (o is Entity)
			{
				node = (TreeNode)this.m_entitynodes[o];
			}
			else if (o is MachineOp)
			{
				node = (TreeNode)this.m_mopnodes[o];
			}
			if (o != null)
			{
				// Setting SelectedNode raises AfterSelect, so this_nodeSelect pushes the choice on
				// to the view and property grid.
				this.SelectedNode = node;
			}
		}

		//	While we are altering the selection, we ensure that the
		//	view selection event is ignored by the main ui
		private void this_nodeSelect(
			object sender, 
			System.Windows.Forms.TreeViewEventArgs e)
		{
			// Entity nodes just select their entity in the view. Any other node clears the view
			// selection, shows its Tag in the property grid and, for geometry-based operations,
			// selects that geometry.
			if (ElroBexUI.MainUI.ActiveView != null)
			{
				if (e.Node.Tag is Entity && !(e.Node.Tag is Layer))
				{
					ElroBexUI.MainUI.ActiveView.Select((Entity)e.Node.Tag);
					return;
				}

				// Refresh is suspended and IgnoreViewSelectionEvent set before the view's
				// selection changes, and both are undone in reverse order at the end, so those
				// changes do not feed back into the tree.
				ElroBexUI.MainUI.ActiveView.SuspendRefresh();
				ElroBexUI.MainUI.IgnoreViewSelectionEvent = true;
				ElroBexUI.MainUI.ActiveView.ClearSelections();
				if (e.Node.Tag != null)
				{
					ElroBexUI.MainUI.ObjectProperties.SelectedObject = e.Node.Tag;

					//	if it is a geometry based operation, show that geometry
					if (e.Node.Tag is MOPFromGeometry)
					{
						List<Object> selobjects = new List<Object>();
						// Each stored ID is looked up in the file; IDs with no matching entity are
						// skipped.
						foreach (int id in ((MOPFromGeometry)e.Node.Tag).PrimitiveIds)
						{
							Entity ent = this.m_CADFile.FindPrimitive(id);
							if(ent != null) selobjects.Add(ent);
						}
						ElroBexUI.MainUI.ActiveView.SelectObjects(selobjects.ToArray());
					}
				}
				ElroBexUI.MainUI.ActiveView.ResumeRefresh();
				ElroBexUI.MainUI.IgnoreViewSelectionEvent = false;
			}
		}

		public CADFile CADFile
		{
			get
			{
				return this.m_CADFile;
			}
			// Any assignment, even of the same file, rebuilds the whole tree and re-subscribes its
			// events.
			set
			{
				this.m_CADFile = value;
				this.LoadTree();
			}
		}

		/// <summary>
		/// Generates toolpaths inside a busy indicator that try/finally always stops. A
		/// right-clicked operation is generated even when disabled; the Machining branch generates
		/// only enabled operations.
		/// </summary>
		private void CreateMachineOpToolpath(
			object sender,
			System.EventArgs e)
		{
			try
			{
				ElroBexUI.MainUI.ActiveView.StartThinking();
				if (this.m_rightclickednode.Tag is MachineOp)
				{
					((MachineOp)this.m_rightclickednode.Tag).GenerateToolpaths(this.m_CADFile);
				}
				else
				{
					foreach(MachineOp op in this.CADFile.MachineOps)
					{
						if (op.Enabled)
							op.GenerateToolpaths(this.CADFile);
					}
				}
			}
			finally
			{
				ElroBexUI.MainUI.ActiveView.StopThinking();
			}

		}

	}
}
