namespace ElroBex.UI
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Reflection;
	using System.Windows.Forms;

	using ElroBex.CAD;
	using ElroBex.CAM;

	/// <summary>
	/// Tree of a drawing (layers, entities, the machining node, parts and operations) or of the
	/// system libraries, with several nodes selectable at once. Right-clicking a node shows the
	/// matching context menu of MenuManagerViewContext with the node's object as its Tag.
	/// </summary>
	public class CBFileTreeView : TreeView
	{
		private readonly List<TreeNode> _SelectedNodes = new List<TreeNode>();

		private CADFile _CADFile;

		public CBFileTreeView()
		{
			LabelEdit = true;
			HideSelection = false;
		}

		/// <summary>
		/// The drawing the tree shows; setting it rebuilds the tree.
		/// </summary>
		public CADFile CADFile
		{
			get { return _CADFile; }
			set
			{
				_CADFile = value;
				RefreshTree();
			}
		}

		public List<Layer> SelectedLayers
		{
			get { return _SelectedTags<Layer>(); }
		}

		public List<MachineOp> SelectedMOPs
		{
			get { return _SelectedTags<MachineOp>(); }
		}

		public List<CAMPart> SelectedParts
		{
			get { return _SelectedTags<CAMPart>(); }
		}

		public bool IsSelected(object o)
		{
			foreach (TreeNode node in _SelectedNodes)
			{
				if (node.Tag == o)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Rebuilds the nodes of the drawing: the layers with their entities, and the machining
		/// node with the operations and the active part. Expanded nodes stay expanded.
		/// </summary>
		public void RefreshTree()
		{
			List<object> expanded = new List<object>();
			foreach (TreeNode node in _AllNodes(Nodes))
			{
				if (node.IsExpanded && node.Tag != null)
					expanded.Add(node.Tag);
			}
			_SelectedNodes.Clear();
			BeginUpdate();
			Nodes.Clear();
			if (_CADFile != null)
			{
				TreeNode layers = Nodes.Add(ElroBex.Util.TextTranslation.Translate("Layers"));
				layers.Tag = _CADFile.Layers;
				_CADFile.Layers.ClearEvents();
				_CADFile.Layers.LayerAdded += _LayerAdded;
				foreach (Layer layer in _CADFile.Layers)
				{
					TreeNode ln = layers.Nodes.Add(layer.Name);
					ln.Tag = layer;
					_AddEntityNodes(ln, layer);
					layer.Entities.SetEntityAddedHandler(_EntityAdded);
					layer.Entities.SetEntityRemovedHandler(_EntityRemoved);
					UpdateBitmap(layer);
				}
				TreeNode machining = Nodes.Add(ElroBex.Util.TextTranslation.Translate("Machining"));
				machining.Tag = _CADFile.MachiningOptions;
				List<CAMPart> parts = new List<CAMPart>(_CADFile.Parts);
				if (_CADFile.ActivePart != null && !parts.Contains(_CADFile.ActivePart))
					parts.Add(_CADFile.ActivePart);
				foreach (CAMPart part in parts)
				{
					TreeNode pn = machining.Nodes.Add(part.Name);
					pn.Tag = part;
					_AddMOPNodes(pn, part.MachineOps);
					UpdateBitmap(part);
				}
				_AddMOPNodes(machining, _CADFile.MachineOps);
				layers.Expand();
				machining.Expand();
			}
			foreach (TreeNode node in _AllNodes(Nodes))
			{
				if (expanded.Contains(node.Tag))
					node.Expand();
			}
			EndUpdate();
		}

		/// <summary>
		/// A layer added to the drawing gets its node; one added while the drawing is being
		/// changed as a whole (undo, paste) is shown by the RefreshTree that follows.
		/// </summary>
		private void _LayerAdded(object sender, EventArgs e)
		{
			Layer layer = sender as Layer;
			TreeNode layers = _FindNode(_CADFile != null ? _CADFile.Layers : null);
			if (layer == null || layers == null || _FindNode(layer) != null)
				return;
			TreeNode ln = layers.Nodes.Add(layer.Name);
			ln.Tag = layer;
			_AddEntityNodes(ln, layer);
			layer.Entities.SetEntityAddedHandler(_EntityAdded);
			layer.Entities.SetEntityRemovedHandler(_EntityRemoved);
		}

		private void _EntityAdded(object sender, EventArgs e)
		{
			Entity ent = sender as Entity;
			TreeNode ln = ent != null ? _FindLayerNode(ent.Parent as Layer) : null;
			if (ln == null)
				return;
			TreeNode en = ln.Nodes.Add(string.IsNullOrEmpty(ent.Name) ? ent.GetType().Name : ent.Name);
			en.Tag = ent;
		}

		private void _EntityRemoved(object sender, EventArgs e)
		{
			Entity ent = sender as Entity;
			TreeNode ln = ent != null ? _FindLayerNode(ent.Parent as Layer) : null;
			if (ln == null)
				return;
			foreach (TreeNode en in ln.Nodes)
			{
				if (en.Tag == ent)
				{
					_SelectedNodes.Remove(en);
					en.Remove();
					return;
				}
			}
		}

		/// <summary>
		/// The node of the layer, looked up among the children of the Layers node only.
		/// </summary>
		private TreeNode _FindLayerNode(Layer layer)
		{
			if (layer == null || Nodes.Count == 0)
				return null;
			foreach (TreeNode ln in Nodes[0].Nodes)
			{
				if (ln.Tag == layer)
					return ln;
			}
			return null;
		}

		private static void _AddEntityNodes(TreeNode ln, Layer layer)
		{
			foreach (Entity e in layer.Entities)
			{
				TreeNode en = ln.Nodes.Add(string.IsNullOrEmpty(e.Name) ? e.GetType().Name : e.Name);
				en.Tag = e;
			}
		}

		private static void _AddMOPNodes(TreeNode parent, MachineOpCollection mops)
		{
			foreach (MachineOp mop in mops)
			{
				TreeNode mn = parent.Nodes.Add(mop.Name ?? mop.GetType().Name);
				mn.Tag = mop;
			}
		}

		private static IEnumerable<TreeNode> _AllNodes(TreeNodeCollection nodes)
		{
			foreach (TreeNode node in nodes)
			{
				yield return node;
				foreach (TreeNode child in _AllNodes(node.Nodes))
					yield return child;
			}
		}

		private TreeNode _FindNode(object o)
		{
			if (o == null)
				return null;
			foreach (TreeNode node in _AllNodes(Nodes))
			{
				if (node.Tag == o)
					return node;
			}
			return null;
		}

		/// <summary>
		/// Starts in-place editing of the name of the node that shows the object.
		/// </summary>
		public void EditNodeName(object o)
		{
			TreeNode node = _FindNode(o);
			if (node == null && _CADFile != null)
			{
				RefreshTree();
				node = _FindNode(o);
			}
			if (node != null)
			{
				node.EnsureVisible();
				SelectedNode = node;
				node.BeginEdit();
			}
		}

		/// <summary>
		/// Writes the edited name to the object's Name property, as an undo step.
		/// </summary>
		protected override void OnAfterLabelEdit(NodeLabelEditEventArgs e)
		{
			base.OnAfterLabelEdit(e);
			if (e.Label == null || e.Node.Tag == null)
				return;
			// a post processor takes the name through its collection, which refuses a name in
			// use, and its file follows the name
			PostProcessor pp = e.Node.Tag as PostProcessor;
			if (pp != null && pp.Parent is PostProcessorCollection)
			{
				if (!((PostProcessorCollection)pp.Parent).RenameItem(pp.Name, e.Label) || !pp.SaveToXml())
					e.CancelEdit = true;
				return;
			}
			if (_LibraryLabelEdit(e))
				return;
			PropertyInfo pi = e.Node.Tag.GetType().GetProperty("Name");
			if (pi == null || !pi.CanWrite || pi.PropertyType != typeof(string))
			{
				e.CancelEdit = true;
				return;
			}
			if (ElroBexUI.MainUI != null)
			{
				ElroBexUI.MainUI.UndoBuffer.AddUndoPoint(ElroBex.Util.TextTranslation.Translate("Rename"));
				ElroBexUI.MainUI.UndoBuffer.Add(e.Node.Tag, "Name", true);
			}
			pi.SetValue(e.Node.Tag, e.Label, null);
			if (_CADFile != null)
				_CADFile.OnModified();
			if (ElroBexUI.MainUI != null)
				ElroBexUI.MainUI.ObjectProperties.Refresh();
		}

		/// <summary>
		/// Shows the object's current state (visible, enabled, ...) in its node's image.
		/// </summary>
		public void UpdateBitmap(object o)
		{
			TreeNode node = _FindNode(o);
			if (node == null)
				return;
			bool on = true;
			if (o is Layer)
				on = ((Layer)o).Visible;
			else if (o is CAMPart)
				on = ((CAMPart)o).Enabled;
			else if (o is MachineOp)
				on = ((MachineOp)o).Enabled;
			node.ForeColor = on ? ForeColor : SystemColors.GrayText;
			if (o is Layer && _CADFile != null)
				node.NodeFont = o == _CADFile.ActiveLayer ? new Font(Font, FontStyle.Bold) : null;
			if (o is CAMPart && _CADFile != null)
				node.NodeFont = o == _CADFile.ActivePart ? new Font(Font, FontStyle.Bold) : null;
		}

		/// <summary>
		/// Shows the post processors under their node (added when missing), the default one in
		/// bold.
		/// </summary>
		public void ShowPostProcessors(PostProcessorCollection posts)
		{
			TreeNode pn = _FindNode(posts);
			BeginUpdate();
			if (pn == null)
			{
				pn = Nodes.Add(ElroBex.Util.TextTranslation.Translate("Post Processors"));
				pn.Tag = posts;
			}
			_SelectedNodes.RemoveAll(n => n.Parent == pn);
			pn.Nodes.Clear();
			PostProcessor def = posts.DefaultPost;
			IEnumerator<PostProcessor> items = posts.GetDisplayEnumerator();
			while (items.MoveNext())
			{
				TreeNode n = pn.Nodes.Add(items.Current.Name);
				n.Tag = items.Current;
				if (items.Current == def)
					n.NodeFont = new Font(Font, FontStyle.Bold);
			}
			pn.Expand();
			EndUpdate();
		}

		public void TogglePartState(CAMPart part)
		{
			ElroBexUI.MainUI.UndoBuffer.Add(part, "Enabled", true);
			part.Enabled = !part.Enabled;
			UpdateBitmap(part);
		}

		/// <summary>
		/// Removes the nodes of the layer's entities.
		/// </summary>
		public void ClearLayerNodes(Layer layer)
		{
			TreeNode node = _FindNode(layer);
			if (node != null)
				node.Nodes.Clear();
		}

		#region Selection and menus
		/// <summary>
		/// A click selects the node (Ctrl adds or removes it) and its object: an entity in the
		/// view, anything in the property grid. A right click shows the node's context menu.
		/// </summary>
		protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
		{
			base.OnNodeMouseClick(e);
			bool add = (ModifierKeys & Keys.Control) != 0;
			if (e.Button == MouseButtons.Right && _SelectedNodes.Contains(e.Node))
				add = true;
			else if (add && _SelectedNodes.Contains(e.Node))
				_SelectNodes(_SelectedNodes.FindAll(n => n != e.Node));
			else if (add)
				_SelectNodes(new List<TreeNode>(_SelectedNodes) { e.Node });
			else
				_SelectNodes(new List<TreeNode> { e.Node });
			MenuTree = e.Button == MouseButtons.Right ? this : null;
			if (e.Button == MouseButtons.Right)
			{
				ContextMenuStrip menu = _MenuFor(e.Node.Tag);
				if (menu != null)
				{
					// A polyline's entity menu carries the Polyline menu too.
					MenuManagerViewContext m = ElroBexUI.MainUI.ViewContextMenus;
					if (m.PolylineContextMenu.Items.Count == 0)
						ToolStripManager.RevertMerge(m.EntityContextMenu, m.PolylineContextMenu);
					if (e.Node.Tag is Polyline)
						ToolStripManager.Merge(m.PolylineContextMenu, m.EntityContextMenu);
					menu.Tag = e.Node.Tag;
					menu.Show(this, e.Location);
				}
			}
		}

		/// <summary>
		/// A double click on an entity's node starts the entity's own edit mode in the view.
		/// </summary>
		protected override void OnNodeMouseDoubleClick(TreeNodeMouseClickEventArgs e)
		{
			base.OnNodeMouseDoubleClick(e);
			if (e.Button == MouseButtons.Left && e.Node.Tag is Entity && ElroBexUI.MainUI != null)
				CADUtils.EditEntity((Entity)e.Node.Tag);
		}

		/// <summary>
		/// Delete does what the item shown with DEL in the selected node's context menu does.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			ContextMenuStrip menu = e.KeyCode == Keys.Delete && SelectedNode != null ? _MenuFor(SelectedNode.Tag) : null;
			if (menu == null)
				return;
			MenuTree = this;
			menu.Tag = SelectedNode.Tag;
			foreach (ToolStripItem item in menu.Items)
			{
				if (item is ToolStripMenuItem && ((ToolStripMenuItem)item).ShortcutKeyDisplayString == "DEL")
					item.PerformClick();
			}
		}

		private void _SelectNodes(List<TreeNode> nodes)
		{
			foreach (TreeNode node in _SelectedNodes)
			{
				node.BackColor = BackColor;
			}
			_SelectedNodes.Clear();
			_SelectedNodes.AddRange(nodes);
			List<object> tags = new List<object>();
			List<object> entities = new List<object>();
			foreach (TreeNode node in _SelectedNodes)
			{
				node.BackColor = SystemColors.Highlight == BackColor ? SystemColors.Control : SystemColors.GradientInactiveCaption;
				if (node.Tag == null)
					continue;
				tags.Add(node.Tag);
				if (node.Tag is Entity)
					entities.Add(node.Tag);
			}
			if (_SelectedNodes.Count > 0)
				SelectedNode = _SelectedNodes[_SelectedNodes.Count - 1];
			ElroBexUI ui = ElroBexUI.MainUI;
			if (ui != null && this == ui.SystemTree)
				ui.ObjectProperties.SelectedObjects = tags.ToArray();
			if (ui == null || this != ui.CADFileTree)
				return;
			if (this != ui.CADFileTree)
			{
				ui.ObjectProperties.SelectedObjects = tags.ToArray();
				return;
			}
			if (entities.Count > 0)
			{
				ui.IgnoreViewSelectionEvent = true;
				// The selected nodes' entities replace the view's selection.
				ui.ActiveView.ClearSelections();
				ui.ActiveView.SelectObjects(entities.ToArray());
				ui.IgnoreViewSelectionEvent = false;
				ui.ActiveView.RefreshView();
			}
			ui.ObjectProperties.SelectedObjects = tags.ToArray();
		}

		/// <summary>
		/// Unmarks the selected nodes, so a Ctrl+click after the view's selection changed does
		/// not bring their objects back.
		/// </summary>
		public void ClearNodeSelection()
		{
			foreach (TreeNode node in _SelectedNodes)
				node.BackColor = BackColor;
			_SelectedNodes.Clear();
		}

		/// <summary>
		/// The context menu the Designer gives the node's kind of object.
		/// </summary>
		private static ContextMenuStrip _MenuFor(object tag)
		{
			if (ElroBexUI.MainUI == null)
				return null;
			MenuManagerViewContext m = ElroBexUI.MainUI.ViewContextMenus;
			if (tag is LayerCollection)
				return m.LayersContextMenu;
			if (tag is Layer)
				return m.LayerContextMenu;
			if (tag is Entity)
				return m.EntityContextMenu;
			if (tag is MachiningOptions)
				return m.MachiningContextMenu;
			if (tag is CAMPart)
				return m.PartContextMenu;
			if (tag is MachineOp)
				return m.MOPContextMenu;
			if (tag is PostProcessorCollection)
				return m.PostProcessorCollectionContextMenu;
			if (tag is PostProcessor)
				return m.PostProcessorContextMenu;
			return _LibraryMenuFor(tag, m);
		}
		#endregion

		#region System tree (libraries)
		/// <summary>
		/// The tree whose node a context menu was last opened on, until a left click in a tree
		/// or a selection in the view: the edit commands of that menu act on its selected nodes.
		/// </summary>
		public static CBFileTreeView MenuTree { get; set; }

		/// <summary>
		/// The objects of the selected nodes.
		/// </summary>
		public List<object> SelectedTags
		{
			get { return _SelectedTags<object>(); }
		}

		/// <summary>
		/// Rebuilds the library nodes: tool, material, machine and CAM style folders, each with
		/// its libraries and their items (the active item in bold). Expanded nodes stay
		/// expanded; the tree follows later changes of the folders and libraries.
		/// </summary>
		public void RefreshSystemTree()
		{
			List<object> expanded = new List<object>();
			foreach (TreeNode node in _AllNodes(Nodes))
			{
				if (node.IsExpanded && node.Tag != null)
					expanded.Add(node.Tag);
			}
			_SelectedNodes.Clear();
			BeginUpdate();
			foreach (TreeNode node in new List<TreeNode>(_LibraryFolderNodes()))
				node.Remove();
			ElroBexConfig c = ElroBexConfig.Defaults;
			_AddLibraryFolderNode("Tool Libraries", c.ToolLibraries);
			_AddLibraryFolderNode("Materials", c.Materials);
			_AddLibraryFolderNode("Machines", c.MachineDefinitions);
			_AddLibraryFolderNode("CAM Styles", c.CAMStyleFolder);
			foreach (TreeNode node in _AllNodes(Nodes))
			{
				if (expanded.Contains(node.Tag))
					node.Expand();
			}
			EndUpdate();
		}

		private IEnumerable<TreeNode> _LibraryFolderNodes()
		{
			foreach (TreeNode node in Nodes)
			{
				if (node.Tag is ToolLibraryCollection || node.Tag is MaterialLibraryCollection
					|| node.Tag is MachineLibraryCollection || node.Tag is CAMStyleLibraryFolder)
					yield return node;
			}
		}

		private void _AddLibraryFolderNode(string text, System.Collections.IEnumerable folder)
		{
			if (folder == null)
				return;
			TreeNode fn = Nodes.Add(ElroBex.Util.TextTranslation.Translate(text));
			fn.Tag = folder;
			_Hook(folder, "Changed", _LibrariesChanged);
			foreach (ElroBex.Library.ICBLibrary lib in folder)
			{
				TreeNode ln = fn.Nodes.Add(lib.DisplayName);
				ln.Tag = lib;
				foreach (string ev in new string[] { "ItemAdded", "ItemRemoved", "Reload" })
					_Hook(lib, ev, _LibrariesChanged);
				_Hook(lib, "ItemRenamed", _LibraryItemRenamed);
				System.Collections.IEnumerator items = lib.GetDisplayEnumerator();
				while (items.MoveNext())
				{
					ElroBex.Library.ICBLibraryItem item = (ElroBex.Library.ICBLibraryItem)items.Current;
					TreeNode inode = ln.Nodes.Add(item.DisplayName);
					inode.Tag = item;
					if (item.IsActive)
						inode.NodeFont = new Font(Font, FontStyle.Bold);
				}
			}
		}

		/// <summary>
		/// Subscribes the handler to the named event of the folder or library, once.
		/// </summary>
		private static void _Hook(object source, string eventName, EventHandler handler)
		{
			EventInfo ev = source.GetType().GetEvent(eventName);
			if (ev == null)
				return;
			ev.RemoveEventHandler(source, handler);
			ev.AddEventHandler(source, handler);
		}

		private void _LibrariesChanged(object sender, EventArgs e)
		{
			RefreshSystemTree();
		}

		private void _LibraryItemRenamed(object sender, EventArgs e)
		{
			TreeNode node = _FindNode(sender);
			if (node != null && sender is ElroBex.Library.ICBLibraryItem)
				node.Text = ((ElroBex.Library.ICBLibraryItem)sender).DisplayName;
		}

		/// <summary>
		/// The context menu of a library folder, library or library item.
		/// </summary>
		private static ContextMenuStrip _LibraryMenuFor(object tag, MenuManagerViewContext m)
		{
			if (tag is ToolLibraryCollection)
				return m.ToolLibraryCollectionContextMenu;
			if (tag is ToolLibrary)
				return m.ToolLibraryContextMenu;
			if (tag is ToolDefinition)
				return m.ToolDefinitionContextMenu;
			if (tag is MaterialLibraryCollection)
				return m.MaterialLibraryCollectionContextMenu;
			if (tag is MaterialLibrary)
				return m.MaterialLibraryContextMenu;
			if (tag is Material)
				return m.MaterialContextMenu;
			if (tag is MachineLibraryCollection)
				return m.MachineLibraryCollectionContextMenu;
			if (tag is MachineLibrary)
				return m.MachineLibraryContextMenu;
			if (tag is MachineDefinition)
				return m.MachineDefContextMenu;
			if (tag is CAMStyleLibraryFolder)
				return m.CAMTemplateLibraryCollectionContextMenu;
			if (tag is CAMStyleLibrary)
				return m.CAMTemplateLibraryContextMenu;
			if (tag is CAMStyle)
				return m.CAMTemplateContextMenu;
			return null;
		}

		/// <summary>
		/// A library is renamed with its file, an item through its library; true when the node
		/// was one of them.
		/// </summary>
		private bool _LibraryLabelEdit(NodeLabelEditEventArgs e)
		{
			ElroBex.Library.ICBLibrary lib = e.Node.Tag as ElroBex.Library.ICBLibrary;
			if (lib != null)
			{
				if (!lib.Rename(e.Label))
					e.CancelEdit = true;
				return true;
			}
			ElroBex.Library.ICBLibraryItem item = e.Node.Tag as ElroBex.Library.ICBLibraryItem;
			if (item != null && item.Parent is ElroBex.Library.ICBLibrary)
			{
				if (!((ElroBex.Library.ICBLibrary)item.Parent).RenameItem(item.Name, e.Label))
					e.CancelEdit = true;
				return true;
			}
			return false;
		}
		#endregion

		private List<T> _SelectedTags<T>() where T : class
		{
			List<T> tags = new List<T>();
			foreach (TreeNode node in _SelectedNodes)
			{
				T tag = node.Tag as T;
				if (tag != null)
					tags.Add(tag);
			}
			return tags;
		}
	}
}
