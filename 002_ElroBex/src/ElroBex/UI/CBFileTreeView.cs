namespace ElroBex.UI
{
	using System;
	using System.Collections.Generic;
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
		/// Starts in-place editing of the name of the node that shows the object.
		/// </summary>
		public void EditNodeName(object o)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Shows the object's current state (visible, enabled, ...) in its node's image.
		/// </summary>
		public void UpdateBitmap(object o)
		{
			throw new NotImplementedException();
		}

		public void TogglePartState(CAMPart part)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Removes the nodes of the layer's entities.
		/// </summary>
		public void ClearLayerNodes(Layer layer)
		{
			throw new NotImplementedException();
		}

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
