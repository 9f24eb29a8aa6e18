/*
 * A property grid that also serves as an IDataEdit by forwarding each member to its
 * SelectedObject, but only when ClassHelper.HasInterface confirms that object implements an
 * interface named by a string. When the check fails, fixed answers are used instead: Update
 * succeeds, HasChanges is false and Caption is null. AutoSave is false in every case, so the grid
 * itself never asks to be saved automatically.
 */
using System.ComponentModel;
using System.Windows.Forms;
using ElroBex.Util;
namespace ElroBex.UI {
    public class DSGenericPropertyGrid : PropertyGrid, IDataEdit
    {
        private Container components;

        public DSGenericPropertyGrid()
        {
            this.InitializeComponent();
        }

        public DSGenericPropertyGrid(int data_grid)
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
        }

        /// <summary>
        /// A failed check means there is nothing to save, so this reports success. Otherwise the
        /// result of the selected object's own Update is returned.
        /// </summary>
        bool IDataEdit.Update()
        {
            return !ClassHelper.HasInterface(this.SelectedObject, StringDecoder.bp("SQBEAGEAdABhAEUAZABpAHQA")) || ((IDataEdit)this.SelectedObject).Update();
        }

        /// <summary>
        /// Because &amp;&amp; short-circuits, the cast only runs after the check has passed.
        /// </summary>
        bool IDataEdit.HasChanges()
        {
            return ClassHelper.HasInterface(this.SelectedObject, StringDecoder.bp("SQBEAGEAdABhAEUAZABpAHQA")) && ((IDataEdit)this.SelectedObject).HasChanges();
        }

        string IDataEdit.Caption
        {
            get
            {
                if (ClassHelper.HasInterface(this.SelectedObject, StringDecoder.bp("SQBEAGEAdABhAEUAZABpAHQA")))
                {
                    return ((IDataEdit)this.SelectedObject).Caption;
                }
                return null;
            }
        }

        bool IDataEdit.AutoSave
        {
            get
            {
                return false;
            }
        }
    }
}
