/*
 * Modal dialog that asks for a license key and installs it through a LicenseProvider, targeting
 * either a Type or a license file path. Callers use ShowForProduct or ShowForFile, which fill the
 * product-name placeholders, record the target and block in ShowDialog. They get back the License
 * field, which only InstallLicenseKey sets, after OK is pressed with a non-blank key. Error boxes
 * take their caption and message text from labels that InitializeComponent loads from resources.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LicenseInfo = Licensing.ProductLicense;
using LicenseManager = Licensing.LicenseProvider;
namespace LicenseUi {
    internal class LicenseKeyForm : Form
    {
        protected Button okButton;

        protected Label descriptionLabel;

        protected Label keyLabel;

        protected LinkLabel purchaseLinkLabel;

        protected Label linkPromptLabel;

        protected TextBox keyTextBox;

        protected Label invalidKeyCaptionLabel;

        protected Label invalidKeyMessageLabel;

        protected Label exceptionCaptionLabel;

        protected Label exceptionMessageLabel;

        private LicenseInfo license;

        private Container components;

        private LicenseManager licenseProvider;

        private Type licensedType;

        protected Button cancelButton;

        private string licenseFile;

        public LicenseKeyForm()
        {
            base.DialogResult = DialogResult.Cancel;
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(LicenseKeyForm));
            this.okButton = new Button();
            this.descriptionLabel = new Label();
            this.keyTextBox = new TextBox();
            this.keyLabel = new Label();
            this.purchaseLinkLabel = new LinkLabel();
            this.linkPromptLabel = new Label();
            this.invalidKeyCaptionLabel = new Label();
            this.invalidKeyMessageLabel = new Label();
            this.exceptionMessageLabel = new Label();
            this.exceptionCaptionLabel = new Label();
            this.cancelButton = new Button();
            base.SuspendLayout();
            componentResourceManager.ApplyResources(this.okButton, StringDecoder.bp("bwBrAEIAdQB0AHQAbwBuAA=="));
            this.okButton.Location = new Point(232, 136);
            this.okButton.Size = new Size(75, 23);
            this.okButton.TabIndex = 1;
            this.okButton.Name = StringDecoder.bp("bwBrAEIAdQB0AHQAbwBuAA==");
            this.okButton.Click += new EventHandler(this.OnOkButtonClick);
            componentResourceManager.ApplyResources(this.descriptionLabel, StringDecoder.bp(""));
            this.descriptionLabel.Location = new Point(12, 12);
            this.descriptionLabel.Size = new Size(376, 32);
            this.descriptionLabel.Name = StringDecoder.bp("");
            componentResourceManager.ApplyResources(this.keyTextBox, StringDecoder.bp(""));
            this.keyTextBox.Location = new Point(96, 52);
            this.keyTextBox.Size = new Size(292, 20);
            this.keyTextBox.TabIndex = 0;
            this.keyTextBox.Name = StringDecoder.bp("");
            componentResourceManager.ApplyResources(this.keyLabel, StringDecoder.bp(""));
            this.keyLabel.Location = new Point(12, 55);
            this.keyLabel.Size = new Size(80, 16);
            this.keyLabel.Name = StringDecoder.bp("");
            componentResourceManager.ApplyResources(this.purchaseLinkLabel, StringDecoder.bp(""));
            this.purchaseLinkLabel.Location = new Point(12, 104);
            this.purchaseLinkLabel.Size = new Size(376, 16);
            this.purchaseLinkLabel.Name = StringDecoder.bp("");
            this.purchaseLinkLabel.TabStop = true;
            this.purchaseLinkLabel.UseCompatibleTextRendering = true;
            this.purchaseLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            componentResourceManager.ApplyResources(this.linkPromptLabel, StringDecoder.bp(""));
            this.linkPromptLabel.Location = new Point(12, 84);
            this.linkPromptLabel.Size = new Size(376, 16);
            this.linkPromptLabel.Name = StringDecoder.bp("");
            componentResourceManager.ApplyResources(this.invalidKeyCaptionLabel, StringDecoder.bp("aQBuAHYAYQBsAGkAZABLAGUAeQBUAGkAdABsAGUA"));
            this.invalidKeyCaptionLabel.Name = StringDecoder.bp("aQBuAHYAYQBsAGkAZABLAGUAeQBUAGkAdABsAGUA");
            componentResourceManager.ApplyResources(this.invalidKeyMessageLabel, StringDecoder.bp("aQBuAHYAYQBsAGkAZABLAGUAeQBNAHMAZwA="));
            this.invalidKeyMessageLabel.Name = StringDecoder.bp("aQBuAHYAYQBsAGkAZABLAGUAeQBNAHMAZwA=");
            componentResourceManager.ApplyResources(this.exceptionMessageLabel, StringDecoder.bp("ZQByAHIAbwByAE0AcwBnAA=="));
            this.exceptionMessageLabel.Name = StringDecoder.bp("ZQByAHIAbwByAE0AcwBnAA==");
            componentResourceManager.ApplyResources(this.exceptionCaptionLabel, StringDecoder.bp("ZQByAHIAbwByAFQAaQB0AGwAZQA="));
            this.exceptionCaptionLabel.Name = StringDecoder.bp("ZQByAHIAbwByAFQAaQB0AGwAZQA=");
            componentResourceManager.ApplyResources(this.cancelButton, StringDecoder.bp(""));
            this.cancelButton.Location = new Point(313, 136);
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Name = StringDecoder.bp("");
            this.cancelButton.Click += new EventHandler(this.OnCancelButtonClick);
            base.AcceptButton = this.okButton;
            componentResourceManager.ApplyResources(this, StringDecoder.bp(""));
            this.ClientSize = new Size(400, 171);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            base.CancelButton = this.cancelButton;
            base.Controls.Add(this.cancelButton);
            base.Controls.Add(this.exceptionCaptionLabel);
            base.Controls.Add(this.exceptionMessageLabel);
            base.Controls.Add(this.invalidKeyMessageLabel);
            base.Controls.Add(this.invalidKeyCaptionLabel);
            base.Controls.Add(this.linkPromptLabel);
            base.Controls.Add(this.purchaseLinkLabel);
            base.Controls.Add(this.keyTextBox);
            base.Controls.Add(this.keyLabel);
            base.Controls.Add(this.descriptionLabel);
            base.Controls.Add(this.okButton);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = StringDecoder.bp("TABpAGMAZQBuAHMAZQBJAG4AcwB0AGEAbABsAEYAbwByAG0A");
            base.Load += new EventHandler(this.OnFormLoad);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// The provider is created on first read by the overridable GetLicenseProvider, unless one
        /// was assigned before that.
        /// </summary>
        public LicenseManager LicenseProvider
        {
            get
            {
                if (this.licenseProvider == null)
                {
                    this.licenseProvider = this.GetLicenseProvider();
                }
                return this.licenseProvider;
            }
            set
            {
                this.licenseProvider = value;
            }
        }

        public Type LicensedType
        {
            get
            {
                return this.licensedType;
            }
            set
            {
                this.licensedType = value;
            }
        }

        public string LicenseFile
        {
            get
            {
                return this.licenseFile;
            }
            set
            {
                this.licenseFile = value;
            }
        }

        public LicenseInfo License
        {
            get
            {
                return this.license;
            }
        }

        public bool Multiline
        {
            get
            {
                return this.keyTextBox.Multiline;
            }
            set
            {
                this.keyTextBox.Multiline = value;
            }
        }

        /// <summary>
        /// Throws before changing any text when type is null.
        /// </summary>
        public LicenseInfo ShowForProduct(string productName, string linkText, Type type)
        {
            bool flag = type == null;
            if (flag)
            {
                throw new ArgumentNullException(StringDecoder.bp("dAB5AHAAZQBUAG8ATABpAGMAZQBuAHMAZQA="));
            }
            // The resource text acts as a format string with a slot for the product name. It is
            // overwritten in place, so a second call on the same form formats a string that has
            // already been filled.
            this.Text = string.Format(this.Text, productName);
            this.descriptionLabel.Text = string.Format(this.descriptionLabel.Text, productName);
            this.purchaseLinkLabel.Text = linkText;
            // Once a type is set, InstallLicenseKey installs against it instead of any license
            // file.
            this.licensedType = type;
            base.ShowDialog();
            return this.license;
        }

        public LicenseInfo ShowForFile(string productName, string linkText, string file)
        {
            bool flag = file == null;
            if (flag)
            {
                throw new ArgumentNullException(StringDecoder.bp("bABpAGMAZQBuAHMAZQBGAGkAbABlAA=="));
            }
            this.Text = string.Format(this.Text, productName);
            this.descriptionLabel.Text = string.Format(this.descriptionLabel.Text, productName);
            this.purchaseLinkLabel.Text = linkText;
            // InstallLicenseKey only uses this path while LicensedType is still null.
            this.licenseFile = file;
            base.ShowDialog();
            return this.license;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Subclasses can override this to supply a different provider for the lazy
        /// LicensedProvider getter.
        /// </summary>
        protected virtual LicenseManager GetLicenseProvider()
        {
            return new LicenseManager();
        }

        /// <summary>
        /// Installs against licensedType when one is set, otherwise against licenseFile, and stores
        /// the result in license. It returns whether that result is non-null.
        /// </summary>
        protected virtual bool InstallLicenseKey(string key)
        {
            bool result;
            try
            {
                bool flag = this.licensedType == null;
                if (flag)
                {
                    this.license = this.LicenseProvider.InstallLicense(this.licenseFile, key);
                }
                else
                {
                    this.license = this.LicenseProvider.InstallLicense(this.licensedType, key);
                }
                bool flag2 = this.license == null;
                if (flag2)
                {
                    // A null install result counts as an invalid key and shows the invalid-key
                    // caption and message.
                    MessageBox.Show(this.invalidKeyMessageLabel.Text, this.invalidKeyCaptionLabel.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                result = !(this.license == null);
            }
            catch
            {
                // Every exception lands here, including any from creating the provider in the lazy
                // getter, and it returns false.
                MessageBox.Show(this.exceptionMessageLabel.Text, this.exceptionCaptionLabel.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                result = false;
            }
            return result;
        }

        protected virtual void OnOkButtonClick(object sender, EventArgs e)
        {
            // This is set before any validation, so a blank or rejected key still leaves the
            // result as OK. Callers have to test License for null to tell whether installation
            // succeeded.
            base.DialogResult = DialogResult.OK;
            // A null, empty or whitespace-only key closes the dialog without trying an install, so
            // License keeps its previous value (null on a new form).
            bool flag = this.keyTextBox.Text == null || this.keyTextBox.Text.Trim().Length == 0;
            if (flag)
            {
                base.Close();
            }
            else
            {
                bool flag2 = this.InstallLicenseKey(this.keyTextBox.Text);
                if (flag2)
                {
                    base.Close();
                }
            }
        }

        /// <summary>
        /// Treats the link label's text as an address, prepends a fixed prefix when the text does
        /// not already start with it, and marks the link as visited before trying to launch it.
        /// </summary>
        protected virtual void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string text = this.purchaseLinkLabel.Text;
            if (!text.StartsWith(StringDecoder.bp("aAB0AHQAcAA6AC8ALwA=")))
            {
                text = StringDecoder.bp("aAB0AHQAcAA6AC8ALwA=") + text;
            }
            this.purchaseLinkLabel.LinkVisited = true;
            try
            {
                // Any exception from starting the process is caught and discarded, so a failed
                // launch leaves the dialog open as it was.
                System.Diagnostics.Process.Start(text);
            }
            catch
            {
            }
        }

        private void OnCancelButtonClick(object sender, EventArgs e)
        {
            // Cancel is the value LicenseLoader checks to set its cancelled flag.
            base.DialogResult = DialogResult.Cancel;
            base.Close();
        }

        private void OnFormLoad(object sender, EventArgs e)
        {
        }
    }
}
