using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using ElroBex.Library;
using ElroBex.Values;
using ElroBex.CAM;
using ElroBex.CAD;

namespace ElroBex.UI
{
    public partial class MenuManagerViewContext : Form
    {
        #region ContextMenu Methods
        [MethodImpl(MethodImplOptions.NoInlining)] //< Make Mono happy by avoiding optimizations.
        private void mnuToolDefinitionAddTool_Click(object sender, EventArgs e)
        {
            ToolDefinition tools = _GetOwnerTag<ToolDefinition>(sender);
            // A tool is only added when the clicked definition belongs to a ToolLibrary. In any
            // other case nothing happens.
            if (tools != null && tools.Parent is ToolLibrary)
            {
                ToolLibrary lib = (ToolLibrary)tools.Parent;
                // The new tool gets both a name and an index that are unique within its library.
                // EditNodeName then opens the name for in-place editing straight away.
                ToolDefinition td = new ToolDefinition(
                    lib.GetUniqueName("Tool"), lib.GetUniqueIndex());
                lib.Add(td);
                ElroBexUI.MainUI.SystemTree.EditNodeName(td);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)] //< Make Mono happy by avoiding optimizations.
        private void mnuToolDefinitionCut_Click(object sender, EventArgs e)
        {
            // Cut, copy, paste and delete act on the main UI's current selection, not on the
            // sender's tag.
            ElroBexUI.MainUI.EditCut();
        }

        [MethodImpl(MethodImplOptions.NoInlining)] //< Make Mono happy by avoiding optimizations.
        private void mnuToolDefinitionCopy_Click(object sender, EventArgs e)
        {
            ElroBexUI.MainUI.EditCopy();
        }

        [MethodImpl(MethodImplOptions.NoInlining)] //< Make Mono happy by avoiding optimizations.
        private void mnuToolDefinitionPaste_Click(object sender, EventArgs e)
        {
            ElroBexUI.MainUI.EditPaste();
        }

        [MethodImpl(MethodImplOptions.NoInlining)] //< Make Mono happy by avoiding optimizations.
        private void mnuToolDefinitionDelete_Click(object sender, EventArgs e)
        {
            ElroBexUI.MainUI.EditDelete();
        }

        [MethodImpl(MethodImplOptions.NoInlining)] //< Make Mono happy by avoiding optimizations.
        private void mnuToolDefinitionAddToPalette_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Default context menu item to add a new library to a collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] //< Make Mono happy by avoiding optimizations.
        private void mnuMachineDefLibraryCollectionNewLibrary_Click(object sender, EventArgs e)
        {
            MachineLibraryCollection parent = _GetOwnerTag <MachineLibraryCollection>(sender);
            if (parent != null)
            {
                // The uniqueness check is made on the base name, and ".xml" is appended after it,
                // so the new library's file name gets the extension.
                parent.Add(new MachineLibrary(
                    parent.GetUniqueName("Machines") + ".xml"));
            }
        }
        /// <summary>
        /// Default context menu item to rescan the collection folder for files.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] //< Make Mono happy by avoiding optimizations.
        private void mnuMachineDefLibraryCollectionRefresh_Click(object sender, EventArgs e)
        {
            // This rescans the configured default machine folder regardless of which node was
            // clicked.
            ElroBexConfig.Defaults.MachineDefinitions.ScanFolder();
        }
        /// <summary>
        /// Default context menu item to paste a copy of a library from the clipboard.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] //< Make Mono happy by avoiding optimizations.
        private void mnuMachineDefLibraryCollectionPaste_Click(object sender, EventArgs e)
        {
            ElroBexUI.MainUI.EditPaste();
        }

        /// <summary>
        /// Default context menu item to remove a library. 
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] //< Make Mono happy by avoiding optimizations.
        private void mnuMachineDefLibraryRemoveLibrary_Click(object sender, EventArgs e)
        {
            MachineLibrary lib = _GetOwnerTag<MachineLibrary>(sender);
            // The library is only removed when its parent is a MachineLibraryCollection.
            if (lib != null && lib.Parent is MachineLibraryCollection)
                ((MachineLibraryCollection)lib.Parent).Remove(lib);
        }
        /// <summary>
        /// Default context menu item to add a new machine definition to the library.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] //< Make Mono happy by avoiding optimizations.
        private void mnuMachineDefLibraryAddMachineDef_Click(object sender, EventArgs e)
        {
            MachineLibrary lib = _GetOwnerTag<MachineLibrary>(sender);
            if (lib != null)
            {
                MachineDefinition def = new MachineDefinition(
                    lib.GetUniqueName("Machine"));
                lib.Add(def);
                ElroBexUI.MainUI.SystemTree.EditNodeName(def);
            }
        }
        /// <summary>
        /// Default context menu item to write contents out to file.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] //< Make Mono happy by avoiding optimizations.
        private void mnuMachineDefLibrarySaveToXml_Click(object sender, EventArgs e)
        {
            MachineLibrary lib = _GetOwnerTag<MachineLibrary>(sender);
            if (lib != null)
                lib.SaveToXml();
        }
        /// <summary>
        /// Default context menu item to cut to the clipboard.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] //< Make Mono happy by avoiding optimizations.
        private void mnuMachineDefLibraryCut_Click(object sender, EventArgs e)
        {
            ElroBexUI.MainUI.EditCut();
        }
        /// <summary>
        /// Default context menu item to copy to the clipboard.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] //< Make Mono happy by avoiding optimizations.
        private void mnuMachineDefLibraryCopy_Click(object sender, EventArgs e)
        {
            ElroBexUI.MainUI.EditCopy();
        }
        /// <summary>
        /// Default context menu item to paste a copy from the clipboard.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] //< Make Mono happy by avoiding optimizations.
        private void mnuMachineDefLibraryPaste_Click(object sender, EventArgs e)
        {
            ElroBexUI.MainUI.EditPaste();
        }
        /// <summary>
        /// Default context menu item to delete.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] //< Make Mono happy by avoiding optimizations.
        private void mnuMachineDefLibraryDelete_Click(object sender, EventArgs e)
        {
            ElroBexUI.MainUI.EditDelete();
        }
        /// <summary>
        /// Default context menu item to rename the library.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] //< Make Mono happy by avoiding optimizations.
        private void mnuMachineDefLibraryRename_Click(object sender, EventArgs e)
        {
            // The tag is passed through without a null check, so EditNodeName receives whatever
            // the owner tag resolves to.
            ElroBexUI.MainUI.SystemTree.EditNodeName(
                _GetOwnerTag<MachineLibrary>(sender));
        }
        /// <summary>
        /// Default context menu item to reload the machine definitions from
        /// disk.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] //< Make Mono happy by avoiding optimizations.
        private void mnuMachineDefReload_Click(object sender, EventArgs e)
        {
            MachineLibrary lib = _GetOwnerTag<MachineLibrary>(sender);
            if (lib != null)
                lib.ReadFromXml(true);
        }


        /// <summary>
        /// Default context menu item to add a new machine definition to the parent
        /// library.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] //< Make Mono happy by avoiding optimizations.
        private void mnuMachineDefAdd_Click(object sender, EventArgs e)
        {
            MachineDefinition machdef = _GetOwnerTag<MachineDefinition>(sender);
            // The new machine is added next to the clicked one, in the same library, and only when
            // that parent is a MachineLibrary.
            if (machdef != null && machdef.Parent is MachineLibrary)
            {
                MachineLibrary lib = (MachineLibrary)machdef.Parent;
                MachineDefinition def = new MachineDefinition(
                    lib.GetUniqueName("Machine"));
                lib.Add(def);
                ElroBexUI.MainUI.SystemTree.EditNodeName(def);
            }
        }
        /// <summary>
        /// Default context menu item to delete the machine definition from its
        /// parent library.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] //< Make Mono happy by avoiding optimizations.
        private void mnuMachineDefDelete_Click(object sender, EventArgs e)
        {
            MachineDefinition machdef = _GetOwnerTag<MachineDefinition>(sender);
            // A machine with no MachineLibrary parent is left alone.
            if (machdef != null && machdef.Parent is MachineLibrary)
            {
                MachineLibrary lib = (MachineLibrary)machdef.Parent;
                lib.Remove(machdef);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)] //< Make Mono happy by avoiding optimizations.
        private void mnuMachineDefCut_Click(object sender, EventArgs e)
        {
            ElroBexUI.MainUI.EditCut();
        }
        [MethodImpl(MethodImplOptions.NoInlining)] //< Make Mono happy by avoiding optimizations.
        private void mnuMachineDefCopy_Click(object sender, EventArgs e)
        {
            ElroBexUI.MainUI.EditCopy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)] //< Make Mono happy by avoiding optimizations.
        private void mnuMachineDefPaste_Click(object sender, EventArgs e)
        {
            ElroBexUI.MainUI.EditPaste();
        }
        [MethodImpl(MethodImplOptions.NoInlining)] //< Make Mono happy by avoiding optimizations.
        private void mnuMachineDefRename_Click(object sender, EventArgs e)
        {
            ElroBexUI.MainUI.SystemTree.EditNodeName(
                _GetOwnerTag<MachineDefinition>(sender));
        }

        [MethodImpl(MethodImplOptions.NoInlining)] //< Make Mono happy by avoiding optimizations.
        private void mnuMachineDefSetActive_Click(object sender, EventArgs e)
        {
            MachineDefinition machdef = _GetOwnerTag<MachineDefinition>(sender);
            if (machdef != null)
                machdef.SetActive();
        }

        /// <summary>
        /// Default context menu item to add a default cam template file to the
        /// collection of library files.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] //< Make Mono happy by avoiding optimizations.
        private void mnuCAMTemplateLibraryCollectionNewLibrary_Click(object sender, EventArgs e)
        {
            CAMStyleLibraryFolder camlibc =
                _GetOwnerTag <CAMStyleLibraryFolder>(sender);

            if (camlibc != null)
            {
                // The uniqueness check is made on the base name, and ".xml" is appended after it.
                camlibc.Add(new CAMStyleLibrary(
                    camlibc.GetUniqueName("templates") + ".xml"));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)] //< Make Mono happy by avoiding optimizations.
        private void mnuCAMTemplateLibraryCollectionRefresh_Click(object sender, EventArgs e)
        {
            // This rescans the configured default style folder regardless of which node was
            // clicked.
            ElroBexConfig.Defaults.CAMStyleFolder.ScanFolder();
        }
        [MethodImpl(MethodImplOptions.NoInlining)] //< Make Mono happy by avoiding optimizations.
        private void mnuCAMTemplateLibraryCollectionPaste_Click(object sender, EventArgs e)
        {
            ElroBexUI.MainUI.EditPaste();
        }

        /// <summary>
        /// Default context menu to add a new template to a template library file.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] //< Make Mono happy by avoiding optimizations.
        private void mnuCAMTemplateLibraryAddTemplate_Click(object sender, EventArgs e)
        {
            CAMStyleLibrary camstylelib =
                _GetOwnerTag <CAMStyleLibrary>(sender);

            if (camstylelib != null)
            {
                CAMStyle cst = new CAMStyle(
                    camstylelib.GetUniqueName("Style"));
                camstylelib.Add(cst);
                ElroBexUI.MainUI.SystemTree.EditNodeName(cst);
            }
        }

        /// <summary>
        /// Default context menu to write a template library file to disk.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] //< Make Mono happy by avoiding optimizations.
        private void mnuCAMTemplateLibrarySaveToXml_Click(object sender, EventArgs e)
        {
            CAMStyleLibrary camstylelib =
                _GetOwnerTag <CAMStyleLibrary>(sender);

            if (camstylelib != null)
                camstylelib.SaveToXml();
        }

        /// <summary>
        /// Default context menu to reinitialise the library file from disk.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] //< Make Mono happy by avoiding optimizations.
        private void mnuCAMTemplateLibraryReload_Click(object sender, EventArgs e)
        {
            CAMStyleLibrary cam =
                _GetOwnerTag <CAMStyleLibrary>(sender);

            if (cam != null)
                cam.ReadFromXml(true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)] //< Make Mono happy by avoiding optimizations.
        private void mnuCAMTemplateLibraryCut_Click(object sender, EventArgs e)
        {
            ElroBexUI.MainUI.EditCut();
        }
        [MethodImpl(MethodImplOptions.NoInlining)] //< Make Mono happy by avoiding optimizations.
        private void mnuCAMTemplateLibraryCopy_Click(object sender, EventArgs e)
        {
            ElroBexUI.MainUI.EditCopy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)] //< Make Mono happy by avoiding optimizations.
        private void mnuCAMTemplateLibraryPaste_Click(object sender, EventArgs e)
        {
            ElroBexUI.MainUI.EditPaste();
        }
        [MethodImpl(MethodImplOptions.NoInlining)] //< Make Mono happy by avoiding optimizations.
        private void mnuCAMTemplateLibraryDelete_Click(object sender, EventArgs e)
        {
            ElroBexUI.MainUI.EditDelete();
        }
        [MethodImpl(MethodImplOptions.NoInlining)] //< Make Mono happy by avoiding optimizations.
        private void mnuCAMTemplateLibraryRename_Click(object sender, EventArgs e)
        {
            ElroBexUI.MainUI.SystemTree.EditNodeName(
                _GetOwnerTag<CAMStyleLibrary>(sender));
        }

        /// <summary>
        /// Used when selecting a template file and wanting to add an instance of
        /// that template to the library file as the active file on the tree.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] //< Make Mono happy by avoiding optimizations.
        private void mnuCAMTemplateAddCAMTemplate_Click(object sender, EventArgs e)
        {
            CAMStyle oldcam =
                _GetOwnerTag <CAMStyle>(sender);

            // This handler only acts on a style that sits directly inside a style library. Styles
            // with any other parent are ignored.
            if (oldcam != null && oldcam.Parent is CAMStyleLibrary)
            {
                CAMStyleLibrary camstylelib =
                    (CAMStyleLibrary)oldcam.Parent;
                CAMStyle newcam = new CAMStyle(
                    camstylelib.GetUniqueName(oldcam.Name));
                // The new entry takes its unique name from the clicked style's name, and its Style
                // refers back to that style's name. Its settings therefore come from the clicked
                // template rather than being copied into it.
                newcam.Style = oldcam.Name;
                camstylelib.Add(newcam);
                ElroBexUI.MainUI.SystemTree.EditNodeName(newcam);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)] //< Make Mono happy by avoiding optimizations.
        private void mnuCAMTemplateCut_Click(object sender, EventArgs e)
        {
            ElroBexUI.MainUI.EditCut();
        }
        [MethodImpl(MethodImplOptions.NoInlining)] //< Make Mono happy by avoiding optimizations.
        private void mnuCAMTemplateCopy_Click(object sender, EventArgs e)
        {
            ElroBexUI.MainUI.EditCopy();
        }

        [MethodImpl(MethodImplOptions.NoInlining)] //< Make Mono happy by avoiding optimizations.
        private void mnuCAMTemplatePaste_Click(object sender, EventArgs e)
        {
            ElroBexUI.MainUI.EditPaste();
        }
        [MethodImpl(MethodImplOptions.NoInlining)] //< Make Mono happy by avoiding optimizations.
        private void mnuCAMTemplatePasteFormat_Click(object sender, EventArgs e)
        {
            // Paste Format goes through its own main UI command, separate from the plain paste.
            ElroBexUI.MainUI.EditPasteFormat();
        }

        [MethodImpl(MethodImplOptions.NoInlining)] //< Make Mono happy by avoiding optimizations.
        private void mnuCAMTemplateRename_Click(object sender, EventArgs e)
        {
            ElroBexUI.MainUI.SystemTree.EditNodeName(
                _GetOwnerTag<CAMStyle>(sender));
        }
        [MethodImpl(MethodImplOptions.NoInlining)] //< Make Mono happy by avoiding optimizations.
        private void mnuCAMTemplateDelete_Click(object sender, EventArgs e)
        {
            ElroBexUI.MainUI.EditDelete();
        }

        [MethodImpl(MethodImplOptions.NoInlining)] //< Make Mono happy by avoiding optimizations.
        private void mnuCAMTemplateSetActive_Click(object sender, EventArgs e)
        {
            CAMStyle cam =
                _GetOwnerTag <CAMStyle>(sender);

            // Making this style active is left to the style itself. A null tag is ignored.
            if (cam != null)
                cam.SetActive();
        }

        [MethodImpl(MethodImplOptions.NoInlining)] //< Make Mono happy by avoiding optimizations.
        private void mnuLayersPaste_Click(object sender, EventArgs e)
        {
            ElroBexUI.MainUI.EditPaste();
        }

        [MethodImpl(MethodImplOptions.NoInlining)] //< Make Mono happy by avoiding optimizations.
        private void mnuLayersNewLayer_Click(object sender, EventArgs e)
        {
            // The new layer is created in the active view's file, not in the file of the clicked
            // node.
            ElroBexUI.MainUI.CreateLayer(ElroBexUI.MainUI.ActiveView);
        }
        [MethodImpl(MethodImplOptions.NoInlining)] //< Make Mono happy by avoiding optimizations.
        private void mnuLayerNewLayer_Click(object sender, EventArgs e)
        {
            // Same action as the Layers menu entry, so both menus create the layer in the active
            // view.
            ElroBexUI.MainUI.CreateLayer(ElroBexUI.MainUI.ActiveView);
        }
        [MethodImpl(MethodImplOptions.NoInlining)] //< Make Mono happy by avoiding optimizations.
        private void mnuLayerSetAsActive_Click(object sender, EventArgs e)
        {
            ElroBex.CAD.Layer layer = _GetOwnerTag<CAD.Layer>(sender);
            if (layer != null)
            {
                // The undo point is opened before the old ActiveLayer is recorded, and both happen
                // before the assignment, so that undo can put the previous active layer back.
                ElroBexUI.MainUI.UndoBuffer.AddUndoPoint(
                    ElroBex.Util.TextTranslation.Resource("Set_Active_Layer"));
                // The layer's Parent is treated as the CADFile that owns it, and the cast on the
                // next line relies on that.
                ElroBexUI.MainUI.UndoBuffer.Add(
                    layer.Parent, "ActiveLayer", true);
                ((ElroBex.CAD.CADFile)layer.Parent).ActiveLayer = layer;
                ElroBexUI.MainUI.ActiveView.DrawingTree.RefreshTree();
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)] //< Make Mono happy by avoiding optimizations.
        private void mnuLayerHide_Click(object sender, EventArgs e)
        {
            // Returning here, before the undo point is added, means an empty selection never
            // leaves a blank entry in the undo history.
            if (ElroBexUI.MainUI.CADFileTree.SelectedLayers == null || ElroBexUI.MainUI.CADFileTree.SelectedLayers.Count == 0)
                return;
            // One undo point is opened before the loop, so undoing reverts every selected layer at
            // once rather than one layer per step.
            ElroBexUI.MainUI.UndoBuffer.AddUndoPoint(ElroBex.Util.TextTranslation.Resource("Hide_Layer"));
            foreach (ElroBex.CAD.Layer layer in ElroBexUI.MainUI.CADFileTree.SelectedLayers)
            {
                // The old "Visible" value must be recorded before it is overwritten. Otherwise
                // undo would capture the new state.
                ElroBexUI.MainUI.UndoBuffer.Add(layer, "Visible", true);
                layer.Visible = false;
                // The tree bitmap is refreshed for each layer as it changes, and the view is
                // redrawn once after the loop.
                ElroBexUI.MainUI.ActiveView.DrawingTree.UpdateBitmap(layer);
                layer.Update();
            }
            // A single redraw after all layers are updated avoids repainting the view once per
            // layer.
            ElroBexUI.MainUI.ActiveView.RefreshView();
        }

        [MethodImpl(MethodImplOptions.NoInlining)] //< Make Mono happy by avoiding optimizations.
        private void mnuLayerHideAllButThis_Click(object sender, EventArgs e)
        {
            if (ElroBexUI.MainUI.CADFileTree.SelectedLayers == null || ElroBexUI.MainUI.CADFileTree.SelectedLayers.Count == 0)
                return;
            ElroBexUI.MainUI.UndoBuffer.AddUndoPoint(ElroBex.Util.TextTranslation.Resource("Hide_All_But_This_Layer"));
            CAD.CADFile file = ElroBexUI.MainUI.ActiveView.CADFile;
            // Events on the file stay suspended during the loop so that changing many layers does
            // not raise a notification for each one. The finally block turns them back on even if
            // the loop throws, so the file never stays muted.
            file.SuspendEvents = true;
            try
            {
                foreach (CAD.Layer layer in file.Layers)
                {
                    // This handler works from the tree's selection rather than from the clicked
                    // menu item. Selected layers are forced visible and all others are hidden. A
                    // layer is recorded in the undo buffer and redrawn only when its visibility
                    // actually changes, so layers already in the right state add nothing to the
                    // undo step.
                    if (!ElroBexUI.MainUI.CADFileTree.IsSelected(layer))
                    {
                        if (layer.Visible)
                        {
                            ElroBexUI.MainUI.UndoBuffer.Add(layer, "Visible", true);
                            layer.Visible = false;
                            ElroBexUI.MainUI.ActiveView.DrawingTree.UpdateBitmap(layer);
                            layer.Update();
                        }
                    }
                    else if (!layer.Visible)
                    {
                        ElroBexUI.MainUI.UndoBuffer.Add(layer, "Visible", true);
                        layer.Visible = true;
                        ElroBexUI.MainUI.ActiveView.DrawingTree.UpdateBitmap(layer);
                        layer.Update();
                    }
                }
            }
            finally
            {
                file.SuspendEvents = false;
            }
            ElroBexUI.MainUI.ActiveView.RefreshView();
        }

        [MethodImpl(MethodImplOptions.NoInlining)] //< Make Mono happy by avoiding optimizations.
        private void mnuLayerShow_Click(object sender, EventArgs e)
        {
            if (ElroBexUI.MainUI.CADFileTree.SelectedLayers == null || ElroBexUI.MainUI.CADFileTree.SelectedLayers.Count == 0)
                return;
            ElroBexUI.MainUI.UndoBuffer.AddUndoPoint(ElroBex.Util.TextTranslation.Resource("Show_Layer"));
            foreach (ElroBex.CAD.Layer layer in ElroBexUI.MainUI.CADFileTree.SelectedLayers)
            {
                ElroBexUI.MainUI.UndoBuffer.Add(layer, "Visible", true);
                layer.Visible = true;
                layer.Update();
                ElroBexUI.MainUI.ActiveView.DrawingTree.UpdateBitmap(layer);
            }
            ElroBexUI.MainUI.ActiveView.RefreshView();
        }

        [MethodImpl(MethodImplOptions.NoInlining)] //< Make Mono happy by avoiding optimizations.
        private void mnuLayerShowAll_Click(object sender, EventArgs e)
        {
            // The undo point is added before checking any layer, so it is created even when every
            // layer is already visible.
            ElroBexUI.MainUI.UndoBuffer.AddUndoPoint(ElroBex.Util.TextTranslation.Resource("Show_All_Layers"));
            CAD.CADFile file = ElroBexUI.MainUI.ActiveView.CADFile;
            // Same pattern as Hide All But This. Only hidden layers are touched, and events are
            // restored in finally.
            file.SuspendEvents = true;
            try
            {
                foreach (CAD.Layer layer in file.Layers)
                {
                    if (!layer.Visible)
                    {
                        ElroBexUI.MainUI.UndoBuffer.Add(layer, "Visible", true);
                        layer.Visible = true;
                        ElroBexUI.MainUI.ActiveView.DrawingTree.UpdateBitmap(layer);
                    }
                }
            }
            finally
            {
                file.SuspendEvents = false;
            }
            ElroBexUI.MainUI.ActiveView.RefreshView();
        }

        [MethodImpl(MethodImplOptions.NoInlining)] //< Make Mono happy by avoiding optimizations.
        private void mnuLayerCut_Click(object sender, EventArgs e)
        {
            ElroBexUI.MainUI.EditCut();
        }
        [MethodImpl(MethodImplOptions.NoInlining)] //< Make Mono happy by avoiding optimizations.
        private void mnuLayerCopy_Click(object sender, EventArgs e)
        {
            ElroBexUI.MainUI.EditCopy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)] //< Make Mono happy by avoiding optimizations.
        private void mnuLayerPaste_Click(object sender, EventArgs e)
        {
            ElroBexUI.MainUI.EditPaste();
        }

        [MethodImpl(MethodImplOptions.NoInlining)] //< Make Mono happy by avoiding optimizations.
        private void mnuLayerRename_Click(object sender, EventArgs e)
        {
            ElroBexUI.MainUI.CADFileTree.EditNodeName(
                _GetOwnerTag<CAD.Layer>(sender));
        }

        [MethodImpl(MethodImplOptions.NoInlining)] //< Make Mono happy by avoiding optimizations.
        private void mnuLayerDelete_Click(object sender, EventArgs e)
        {
            // Passing true asks DeleteLayers to act on the layers selected in the tree.
            ElroBexUI.MainUI.DeleteLayers(true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)] //< Make Mono happy by avoiding optimizations.
        private void mnuLayerClear_Click(object sender, EventArgs e)
        {
            ElroBex.CAD.Layer layer = _GetOwnerTag<CAD.Layer>(sender);
            if (layer == null)
                return;
            // Nothing is changed unless the user confirms with OK. Cancel leaves the layer, the
            // tree and the undo history untouched.
            if (ThisApplication.MsgBox(string.Format(
                    ElroBex.Util.TextTranslation.Resource("REMOVE_PRIMS_IN_LAYER"),
                   layer.Name), MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                ElroBexUI.MainUI.UndoBuffer.AddUndoPoint(
                    ElroBex.Util.TextTranslation.Resource("Clear_Layer"));
                // The whole entity collection is recorded before it is cleared, so undo can
                // restore every primitive on the layer.
                ElroBexUI.MainUI.UndoBuffer.Add(layer.Entities);
                layer.Entities.Clear();
                // The tree nodes for the removed entities are cleared to match, and the file is
                // marked as modified so the change counts as unsaved.
                ElroBexUI.MainUI.ActiveView.DrawingTree.ClearLayerNodes(layer);
                ElroBexUI.MainUI.ActiveView.CADFile.OnModified();
                ElroBexUI.MainUI.ActiveView.RefreshView();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)] //< Make Mono happy by avoiding optimizations.
        private void mnuLayerSelectAllOnLayer_Click(object sender, EventArgs e)
        {
            ElroBexUI.MainUI.ActiveView.SelectAllLayerGeometry(_GetOwnerTag<CAD.Layer>(sender));
        }

        [MethodImpl(MethodImplOptions.NoInlining)] //< Make Mono happy by avoiding optimizations.
        private void mnuEntityCut_Click(object sender, EventArgs e)
        {
            ElroBexUI.MainUI.EditCut();
        }

        [MethodImpl(MethodImplOptions.NoInlining)] //< Make Mono happy by avoiding optimizations.
        private void mnuEntityCopy_Click(object sender, EventArgs e)
        {
            ElroBexUI.MainUI.EditCopy();
        }

        [MethodImpl(MethodImplOptions.NoInlining)] //< Make Mono happy by avoiding optimizations.
        private void mnuEntityPaste_Click(object sender, EventArgs e)
        {
            ElroBexUI.MainUI.EditPaste();
        }

        [MethodImpl(MethodImplOptions.NoInlining)] //< Make Mono happy by avoiding optimizations.
        private void mnuEntityDelete_Click(object sender, EventArgs e)
        {
            ElroBexUI.MainUI.EditDelete();
        }

        [MethodImpl(MethodImplOptions.NoInlining)] //< Make Mono happy by avoiding optimizations.
        private void mnuEntityEdit_Click(object sender, EventArgs e)
        {
            CAD.Entity entity = _GetOwnerTag<CAD.Entity>(sender);
            // Edit does nothing when the menu's owner tag is not an Entity.
            if (entity == null)
                return;
            CAD.CADUtils.EditEntity(entity);
        }

        /// <summary>
        /// Toggle button to show or hide the toolpath filter view container.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] //< Make Mono happy by avoiding optimizations.
        private void mnuViewToolpathFilter_Click(object sender, EventArgs e)
        {
            // Each click inverts the current visibility, so the item works as a toggle.
            ElroBexUI.MainUI.ShowToolpathFilter(!ElroBexUI.MainUI.ToolpathFilterVisible);
        }

        [MethodImpl(MethodImplOptions.NoInlining)] //< Make Mono happy by avoiding optimizations.
        private void CBValueContextMenu_Opening(object sender,
            System.ComponentModel.CancelEventArgs e)
        {
            // Before the menu shows, the three check marks are set from the state of the first
            // selected value. When several objects are selected, only the first one decides what
            // is shown.
            if (CBValueContextMenu.Tag is XPropertyGridItem)
            {
                object value = ((XPropertyGridItem)CBValueContextMenu.Tag).FirstValue;
                if (value is ElroBex.Values.ICBValue)
                {
                    ElroBex.Values.ICBValue cbvalue = (ElroBex.Values.ICBValue)value;
                    mnuCBValue_Auto.Checked = cbvalue.IsAuto;
                    mnuCBValue_Default.Checked = cbvalue.IsDefault;
                    mnuCBValue_Value.Checked = cbvalue.IsValue;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)] //< Make Mono happy by avoiding optimizations.
        private void mnuCBValue_Default_Click(object sender, EventArgs e)
        {
            if (CBValueContextMenu.Tag is XPropertyGridItem)
            {
                XPropertyGridItem pi = (XPropertyGridItem)CBValueContextMenu.Tag;
                object firstvalue = pi.FirstValue;
                if (firstvalue is ElroBex.Values.ICBValue)
                {
                    // With a multi-selection, Value is an array holding one entry per object.
                    // Every element is cast to ICBValue on the assumption that it matches the
                    // first value's type. A single selection changes only the first value.
                    if (pi.Value is Object[])
                        foreach (object val in (object[])pi.Value)
                        {
                            ((ElroBex.Values.ICBValue)val).SetState(CBValueStates.Default);
                            ((ElroBex.Values.ICBValue)val).ClearCache();
                        }
                    else
                    {
                        ((ElroBex.Values.ICBValue)firstvalue).SetState(
                            ElroBex.Values.CBValueStates.Default);
                        ((ElroBex.Values.ICBValue)firstvalue).ClearCache();
                    }
                    // The changed values are written back through the grid so that the owning
                    // objects see the new state. The grid is then refreshed to show it.
                    ElroBexUI.MainUI.ObjectProperties.SetItemValue(pi, pi.Value);
                    // The check marks are set here directly because the menu is not reopened, and
                    // so Opening does not run again to update them.
                    mnuCBValue_Auto.Checked = false;
                    mnuCBValue_Default.Checked = true;
                    mnuCBValue_Value.Checked = false;
                    ElroBexUI.MainUI.ObjectProperties.Refresh();
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)] //< Make Mono happy by avoiding optimizations.
        private void mnuCBValue_Auto_Click(object sender, EventArgs e)
        {
            if (CBValueContextMenu.Tag is XPropertyGridItem)
            {
                XPropertyGridItem pi = (XPropertyGridItem)CBValueContextMenu.Tag;
                object firstvalue = pi.FirstValue;
                if (firstvalue is ElroBex.Values.ICBValue)
                {
                    // Same pattern as the Default handler, but without clearing the cache.
                    if (pi.Value is Object[])
                        foreach (object val in (object[])pi.Value)
                        {
                            ((ElroBex.Values.ICBValue)val).SetState(CBValueStates.Auto);
                        }
                    else
                        ((ElroBex.Values.ICBValue)firstvalue).SetState(
                            ElroBex.Values.CBValueStates.Auto);
                    ElroBexUI.MainUI.ObjectProperties.SetItemValue(pi, pi.Value);
                    mnuCBValue_Auto.Checked = true;
                    mnuCBValue_Default.Checked = false;
                    mnuCBValue_Value.Checked = false;
                    ElroBexUI.MainUI.ObjectProperties.Refresh();
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)] //< Make Mono happy by avoiding optimizations.
        private void mnuCBValue_Value_Click(object sender, EventArgs e)
        {
            if (CBValueContextMenu.Tag is XPropertyGridItem)
            {
                XPropertyGridItem pi = (XPropertyGridItem)CBValueContextMenu.Tag;
                object firstvalue = pi.FirstValue;
                if (firstvalue is ElroBex.Values.ICBValue)
                {
                    // The value starts from the one in use, which the objects work out first.
                    foreach (object host in ElroBexUI.MainUI.ObjectProperties.SelectedObjects)
                        if (host is ElroBex.Values.ICBValueHost)
                            ((ElroBex.Values.ICBValueHost)host).EvaluateCBValue(pi.PropertyDescriptor.Name);
                    // Same pattern as the Default handler, but without clearing the cache.
                    if (pi.Value is Object[])
                        foreach (object val in (object[])pi.Value)
                        {
                            ((ElroBex.Values.ICBValue)val).SetState(CBValueStates.Value);
                        }
                    else
                        ((ElroBex.Values.ICBValue)firstvalue).SetState(
                            ElroBex.Values.CBValueStates.Value);
                    ElroBexUI.MainUI.ObjectProperties.SetItemValue(pi, pi.Value);
                    mnuCBValue_Auto.Checked = false;
                    mnuCBValue_Default.Checked = false;
                    mnuCBValue_Value.Checked = true;
                    ElroBexUI.MainUI.ObjectProperties.Refresh();
                }
            }
        }
        #endregion //< ContextMenu Methods.
    }
}
