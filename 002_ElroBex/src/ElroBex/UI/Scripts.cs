using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ElroBex.Scripting;
using ElroBex.Util;

namespace ElroBex.UI
{
    /// <summary>
    /// The scripts window: edits, opens, saves and runs scripts against app, doc and view.
    /// </summary>
    public class Scripts : Form
    {
        private const string FileFilter = "VB Script (*.vbs)|*.vbs|All files (*.*)|*.*";

        // Lines put before every script: the namespaces a script may name without qualifying.
        private const string Header = "Imports System\r\nImports ElroBex.CAD\r\nImports ElroBex.Geom";

        // A new script starts with the entry the host runs.
        private const string NewScriptText = "Sub main()\r\n\r\nEnd Sub\r\n";

        private readonly RichTextBox m_Editor = new RichTextBox();
        private readonly IFindTextControl m_Find;
        private readonly TextBox m_FindText = new TextBox();

        public Scripts()
        {
            Text = TextTranslation.Translate("Scripts");
            Width = 640;
            Height = 480;

            m_Editor.Dock = DockStyle.Fill;
            m_Editor.AcceptsTab = true;
            m_Editor.WordWrap = false;
            m_Editor.DetectUrls = false;
            m_Editor.Font = new Font(FontFamily.GenericMonospace, 10f);
            m_Editor.TextChanged += delegate { Modified = true; };
            m_Find = new FindTextControlRTB(m_Editor);

            MenuStrip menu = new MenuStrip();
            ToolStripMenuItem file = new ToolStripMenuItem(TextTranslation.Translate("File"));
            file.DropDownItems.Add(MenuItem("New", Keys.Control | Keys.N, delegate { NewScript(); }));
            file.DropDownItems.Add(MenuItem("Open...", Keys.Control | Keys.O, delegate { OpenFile(); }));
            file.DropDownItems.Add(MenuItem("Save", Keys.Control | Keys.S, delegate { Save(); }));
            file.DropDownItems.Add(MenuItem("Save As...", Keys.None, delegate { SaveAs(); }));
            file.DropDownItems.Add(new ToolStripSeparator());
            file.DropDownItems.Add(MenuItem("Close", Keys.None, delegate { Close(); }));
            ToolStripMenuItem edit = new ToolStripMenuItem(TextTranslation.Translate("Edit"));
            edit.DropDownItems.Add(MenuItem("Find", Keys.Control | Keys.F, delegate { m_FindText.Focus(); }));
            edit.DropDownItems.Add(MenuItem("Find Next", Keys.F3, delegate { FindNext(); }));
            ToolStripMenuItem run = MenuItem("Run", Keys.F5, delegate { Run(); });
            menu.Items.Add(file);
            menu.Items.Add(edit);
            menu.Items.Add(run);

            FlowLayoutPanel findBar = new FlowLayoutPanel();
            findBar.Dock = DockStyle.Top;
            findBar.Height = 30;
            Label findLabel = new Label();
            findLabel.Text = TextTranslation.Translate("Find");
            findLabel.AutoSize = true;
            findLabel.Anchor = AnchorStyles.Left;
            m_FindText.Width = 200;
            m_FindText.KeyDown += delegate(object sender, KeyEventArgs e)
            {
                if (e.KeyCode == Keys.Enter)
                {
                    FindNext();
                    e.SuppressKeyPress = true;
                }
            };
            Button findNext = new Button();
            findNext.Text = TextTranslation.Translate("Find Next");
            findNext.AutoSize = true;
            findNext.Click += delegate { FindNext(); };
            findBar.Controls.Add(findLabel);
            findBar.Controls.Add(m_FindText);
            findBar.Controls.Add(findNext);

            Controls.Add(m_Editor);
            Controls.Add(findBar);
            Controls.Add(menu);
            MainMenuStrip = menu;

            NewScript();
        }

        /// <summary>
        /// The script's file; null for a script not saved yet.
        /// </summary>
        public string FileName { get; private set; }

        /// <summary>
        /// True when the script was edited after it was opened, made or saved.
        /// </summary>
        public bool Modified { get; private set; }

        /// <summary>
        /// The script in the editor.
        /// </summary>
        public string ScriptText
        {
            get { return m_Editor.Text; }
            set { m_Editor.Text = value; }
        }

        private ToolStripMenuItem MenuItem(string text, Keys keys, EventHandler click)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(TextTranslation.Translate(text), null, click);
            item.ShortcutKeys = keys;
            return item;
        }

        private void SetScript(string text, string filename)
        {
            m_Editor.Text = text;
            FileName = filename;
            Modified = false;
            UpdateTitle();
        }

        private void UpdateTitle()
        {
            Text = TextTranslation.Translate("Scripts") + " - " +
                   (FileName == null ? TextTranslation.Translate("New Script") : Path.GetFileName(FileName));
        }

        public void NewScript()
        {
            if (CheckModified())
            {
                SetScript(NewScriptText, null);
            }
        }

        public void OpenFile()
        {
            if (!CheckModified())
            {
                return;
            }
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = FileFilter;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    OpenFile(dlg.FileName);
                }
            }
        }

        public void OpenFile(string filename)
        {
            SetScript(File.ReadAllText(filename), filename);
        }

        /// <summary>
        /// Saves to the script's file, asking for one when it has none; false when not saved.
        /// </summary>
        public bool Save()
        {
            if (FileName == null)
            {
                return SaveAs();
            }
            File.WriteAllText(FileName, m_Editor.Text);
            Modified = false;
            return true;
        }

        public bool SaveAs()
        {
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Filter = FileFilter;
                dlg.DefaultExt = "vbs";
                dlg.FileName = FileName;
                if (dlg.ShowDialog(this) != DialogResult.OK)
                {
                    return false;
                }
                FileName = dlg.FileName;
            }
            UpdateTitle();
            return Save();
        }

        /// <summary>
        /// Compiles the script and runs its main against app, doc and view; errors go to the
        /// message log.
        /// </summary>
        public void Run()
        {
            if (Host.AddScript(m_Editor.Text))
            {
                Host.RunScript();
                ElroBexUI.MainUI.ActiveView.RefreshView();
            }
        }

        /// <summary>
        /// The script host the window runs scripts on, made on first use.
        /// </summary>
        public static VBScriptHost Host
        {
            get
            {
                if (VBScriptHost.Instance == null)
                {
                    VBScriptHost.Initialise("ElroBex://ElroBex/Scripts", "ElroBex");
                    VBScriptHost.Instance.ScriptHeader = Header;
                }
                return VBScriptHost.Instance;
            }
        }

        /// <summary>
        /// Selects the next match of the find text after the selection, from the top again when
        /// there is none below.
        /// </summary>
        public void FindNext()
        {
            string what = m_FindText.Text;
            if (what.Length == 0)
            {
                return;
            }
            string text = m_Find.Text;
            int start = Math.Min(m_Find.SelectionStart + m_Find.SelectedText.Length, text.Length);
            int found = text.IndexOf(what, start, StringComparison.CurrentCultureIgnoreCase);
            if (found < 0)
            {
                found = text.IndexOf(what, StringComparison.CurrentCultureIgnoreCase);
            }
            if (found >= 0)
            {
                m_Find.Select(found, what.Length);
                m_Find.Focus();
            }
        }

        /// <summary>
        /// True when the window may close: nothing is unsaved, or the user chose to go on.
        /// </summary>
        public bool CheckModified()
        {
            if (!Modified)
            {
                return true;
            }
            switch (AskToSave())
            {
                case DialogResult.Yes:
                    return Save();
                case DialogResult.No:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Asks whether to save the edited script: Yes, No or Cancel.
        /// </summary>
        protected virtual DialogResult AskToSave()
        {
            return ThisApplication.MsgBox(
                string.Format(TextTranslation.Translate("Save changes to {0}?"),
                              FileName == null ? TextTranslation.Translate("the new script") : Path.GetFileName(FileName)),
                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Closing with the main window is asked about by the main window itself.
            if (e.CloseReason == CloseReason.UserClosing && !CheckModified())
            {
                e.Cancel = true;
            }
            base.OnFormClosing(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (ElroBexUI.MainUI != null && ElroBexUI.MainUI.Scripts == this)
            {
                ElroBexUI.MainUI.Scripts = null;
            }
            base.OnFormClosed(e);
        }
    }
}
