/*
 * A modal dialog reads a line of text and resolves it through an ObjectStore into a LookupResult.
 * ShowForType or ShowForName records the target, puts the title into the caption and prompt, and
 * blocks in ShowDialog. The OK handler passes the text to TryLookup, and the dialog stays open
 * until a lookup succeeds. The store is created lazily through the overridable CreateStore unless
 * SetStore supplies one first.
 */
using HV8LLN2Uyctwsl81CuH;
using Ie0GWw29nGrxKtdFs7k;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

namespace InputDialogs
{
    class ObjectInputForm : Form
    {
		protected Button okButton;
        protected Button cancelButton;
        protected Label promptLabel;
        protected Label captionLabel;
        protected LinkLabel helpLinkLabel;
        protected Label helpTextLabel;
        protected TextBox inputTextBox;
        protected Label notFoundTitleLabel;
        protected Label notFoundMessageLabel;
        protected Label errorTitleLabel;
        protected Label errorMessageLabel;
        /// <summary>
        /// Stays null until a lookup succeeds; GetResult and both Show methods return it as it
        /// stands.
        /// </summary>
        private LookupResult result;
        private Container components;
        private ObjectStore store;
        private Type targetType;
        private string targetName;

        /// <summary>
        /// The store is created only on first use, so a store passed to SetStore before that call
        /// is used instead of the one from CreateStore.
        /// </summary>
        public ObjectStore GetStore()
        {
            if (store == null) {
                store = CreateStore ();
            }
            return store;
        }

        public void SetStore(ObjectStore value)
        {
            store = value;
        }

        public Type GetTargetType()
        {
            return targetType;
        }

        public void SetTargetType(Type value)
        {
            targetType = value;
        }

        public string GetTargetName()
        {
            return targetName;
        }

        public void SetTargetName(string value)
        {
            targetName = value;
        }

        public LookupResult GetResult()
        {
            return result;
        }

        public bool GetMultiline()
        {
            return inputTextBox.Multiline;
        }

        public void SetMultiline(bool value)
        {
            inputTextBox.Multiline = value;
        }

        public ObjectInputForm()
        {
            // Cancel is the starting result, so closing the window without pressing OK reports
            // Cancel.
            DialogResult = DialogResult.Cancel;
            InitializeComponent ();
            ElroBex.Util.TextTranslation.Translate (this);
        }

        public LookupResult ShowForType(string title, string helpLink, Type type)
        {
            if (type == null) {
                throw new ArgumentNullException (wtMOSYgpB1u6SBL7uaS.ResourceText.r0YkKmO26N (22220));
            }
            // Text and the prompt act as format strings, and title fills their placeholders.
            Text = string.Format (Text, title);
            promptLabel.Text = string.Format (promptLabel.Text, title);
            helpLinkLabel.Text = helpLink;
            // targetName is left as it is, and TryLookup uses the type whenever targetType is set.
            targetType = type;
            ShowDialog ();
            return result;
        }

        public LookupResult ShowForName(string title, string helpLink, string name)
        {
            if (name == null) {
                throw new ArgumentNullException (wtMOSYgpB1u6SBL7uaS.ResourceText.r0YkKmO26N (22250));
            }
            Text = string.Format (Text, title);
            promptLabel.Text = string.Format (promptLabel.Text, title);
            helpLinkLabel.Text = helpLink;
            // Lookup by name happens only while targetType is null; a type set earlier takes
            // precedence over this name.
            targetName = name;
            ShowDialog ();
            return result;
        }

        protected override void Dispose(bool disposing)
        {
            if ((disposing & (components != null))) {
                components.Dispose ();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(ObjectInputForm));
            okButton = new Button ();
            promptLabel = new Label ();
            inputTextBox = new TextBox ();
            captionLabel = new Label ();
            helpLinkLabel = new LinkLabel ();
            helpTextLabel = new Label ();
            notFoundTitleLabel = new Label ();
            notFoundMessageLabel = new Label ();
            errorMessageLabel = new Label ();
            errorTitleLabel = new Label ();
            cancelButton = new Button ();
            SuspendLayout ();
            componentResourceManager.ApplyResources (okButton, wtMOSYgpB1u6SBL7uaS.ResourceText.r0YkKmO26N (21612));
            okButton.Name = wtMOSYgpB1u6SBL7uaS.ResourceText.r0YkKmO26N (21632);
            okButton.Tag = wtMOSYgpB1u6SBL7uaS.ResourceText.r0YkKmO26N (21652);
            okButton.Click += new EventHandler (OnOkClick);
            componentResourceManager.ApplyResources (promptLabel, wtMOSYgpB1u6SBL7uaS.ResourceText.r0YkKmO26N (21658));
            promptLabel.Name = wtMOSYgpB1u6SBL7uaS.ResourceText.r0YkKmO26N (21678);
            promptLabel.Tag = wtMOSYgpB1u6SBL7uaS.ResourceText.r0YkKmO26N (21698);
            componentResourceManager.ApplyResources (inputTextBox, wtMOSYgpB1u6SBL7uaS.ResourceText.r0YkKmO26N (21704));
            inputTextBox.Name = wtMOSYgpB1u6SBL7uaS.ResourceText.r0YkKmO26N (21722);
            componentResourceManager.ApplyResources (captionLabel, wtMOSYgpB1u6SBL7uaS.ResourceText.r0YkKmO26N (21740));
            captionLabel.Name = wtMOSYgpB1u6SBL7uaS.ResourceText.r0YkKmO26N (21760);
            captionLabel.Tag = wtMOSYgpB1u6SBL7uaS.ResourceText.r0YkKmO26N (21780);
            componentResourceManager.ApplyResources (helpLinkLabel, wtMOSYgpB1u6SBL7uaS.ResourceText.r0YkKmO26N (21786));
            helpLinkLabel.Name = wtMOSYgpB1u6SBL7uaS.ResourceText.r0YkKmO26N (21808);
            helpLinkLabel.TabStop = true;
            helpLinkLabel.UseCompatibleTextRendering = true;
            helpLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler (OnHelpLinkClicked);
            componentResourceManager.ApplyResources (helpTextLabel, wtMOSYgpB1u6SBL7uaS.ResourceText.r0YkKmO26N (21830));
            helpTextLabel.Name = wtMOSYgpB1u6SBL7uaS.ResourceText.r0YkKmO26N (21862);
            helpTextLabel.Tag = wtMOSYgpB1u6SBL7uaS.ResourceText.r0YkKmO26N (21894);
            componentResourceManager.ApplyResources (notFoundTitleLabel, wtMOSYgpB1u6SBL7uaS.ResourceText.r0YkKmO26N (21900));
            notFoundTitleLabel.Name = wtMOSYgpB1u6SBL7uaS.ResourceText.r0YkKmO26N (21934);
            componentResourceManager.ApplyResources (notFoundMessageLabel, wtMOSYgpB1u6SBL7uaS.ResourceText.r0YkKmO26N (21968));
            notFoundMessageLabel.Name = wtMOSYgpB1u6SBL7uaS.ResourceText.r0YkKmO26N (21998);
            componentResourceManager.ApplyResources (errorMessageLabel, wtMOSYgpB1u6SBL7uaS.ResourceText.r0YkKmO26N (22028));
            errorMessageLabel.Name = wtMOSYgpB1u6SBL7uaS.ResourceText.r0YkKmO26N (22048);
            componentResourceManager.ApplyResources (errorTitleLabel, wtMOSYgpB1u6SBL7uaS.ResourceText.r0YkKmO26N (22068));
            errorTitleLabel.Name = wtMOSYgpB1u6SBL7uaS.ResourceText.r0YkKmO26N (22092);
            componentResourceManager.ApplyResources (cancelButton, wtMOSYgpB1u6SBL7uaS.ResourceText.r0YkKmO26N (22116));
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Name = wtMOSYgpB1u6SBL7uaS.ResourceText.r0YkKmO26N (22138);
            cancelButton.Tag = wtMOSYgpB1u6SBL7uaS.ResourceText.r0YkKmO26N (22160);
            cancelButton.Click += new EventHandler (OnCancelClick);
            AcceptButton = okButton;
            componentResourceManager.ApplyResources (this, wtMOSYgpB1u6SBL7uaS.ResourceText.r0YkKmO26N (22166));
            CancelButton = cancelButton;
            Controls.Add (cancelButton);
            Controls.Add (errorTitleLabel);
            Controls.Add (errorMessageLabel);
            Controls.Add (notFoundMessageLabel);
            Controls.Add (notFoundTitleLabel);
            Controls.Add (helpTextLabel);
            Controls.Add (helpLinkLabel);
            Controls.Add (inputTextBox);
            Controls.Add (captionLabel);
            Controls.Add (promptLabel);
            Controls.Add (okButton);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = wtMOSYgpB1u6SBL7uaS.ResourceText.r0YkKmO26N (22180);
            Load += new EventHandler (OnFormLoad);
            ResumeLayout (false);
            PerformLayout ();
        }

        /// <summary>
        /// Subclasses can override this to supply a different store; it runs only when no store has
        /// been set yet.
        /// </summary>
        protected virtual ObjectStore CreateStore()
        {
            return new ObjectStore ();
        }

        /// <summary>
        /// Returns true only for a non-null result. A null result shows the not-found box and any
        /// exception shows the error box; both return false, so the dialog stays open.
        /// </summary>
        protected virtual bool TryLookup(string text)
        {
            try {
                if (targetType == null) {
                    result = GetStore ().Y8EJtbq4DC (targetName, text);
                } else {
                    result = GetStore ().Y8EJtbq4DC (targetType, text);
                }
                if (result == null) {
                    MessageBox.Show (notFoundMessageLabel.Text, notFoundTitleLabel.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                return !(result == null);
            } catch {
                MessageBox.Show (errorMessageLabel.Text, errorTitleLabel.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return false;
        }

        protected virtual void OnOkClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            // Blank or whitespace-only input closes with OK without a lookup and leaves result
            // unchanged, so a first show returns null.
            if ((inputTextBox.Text == null) || (inputTextBox.Text.Trim ().Length == 0)) {
                Close ();
            } else {
                if (TryLookup (inputTextBox.Text)) {
                    Close ();
                }
            }
        }

        protected virtual void OnHelpLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string text = helpLinkLabel.Text;
            // Prepends one resource string unless the link already begins with a given prefix,
            // then opens it with Process.Start; any failure to start is ignored.
            if (!text.StartsWith (wtMOSYgpB1u6SBL7uaS.ResourceText.r0YkKmO26N (22276))) {
                text = wtMOSYgpB1u6SBL7uaS.ResourceText.r0YkKmO26N (22294) + text;
            }
            helpLinkLabel.LinkVisited = true;
            try {
                Process.Start (text);
            } catch {
            }
        }

        private void OnCancelClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close ();
        }

        private void OnFormLoad(object sender, EventArgs e)
        {
        }

    }
}
