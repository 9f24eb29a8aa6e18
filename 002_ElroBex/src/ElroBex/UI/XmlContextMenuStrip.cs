/*
 * A context menu strip that builds its items from an XML menu description. Each LoadDynamicMenu
 * overload hands the strip to a new XmlMenuHelper with the XML source and a receiver object. The
 * source is the stored XmlPath, a path given by the caller, or an already open XmlTextReader.
 * InitializeComponent creates the components container, which Dispose releases.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Xml;

namespace ElroBex.UI
{
    public class XmlContextMenuStrip : System.Windows.Forms.ContextMenuStrip
    {
        private System.ComponentModel.IContainer components = null;

        public XmlContextMenuStrip()
        {
            InitializeComponent();
        }

        public XmlContextMenuStrip(IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);

            InitializeComponent();
        }

        #region Properties

        string m_xmlPath;
        [Category("Extended"), Description("The path to the Menu XML configuration file."), ToolboxItem("Extended")]
        public string XmlPath
        {
            get { return m_xmlPath; }
            set 
            {
                // Setting the path only stores it and loads nothing, so callers must call
                // LoadDynamicMenu afterwards for a new path to take effect.
                if (m_xmlPath != value)
                {
                    m_xmlPath = value;
                }
            }
        }
        #endregion //Properties

        public void LoadDynamicMenu(object receiver)
        {
            // If XmlPath was never set, it is null, which is not equal to String.Empty, so the
            // call still reaches the helper.
            LoadDynamicMenu(this.XmlPath, receiver);
        }

        public void LoadDynamicMenu(string xmlPath, object receiver)
        {
            if (xmlPath == String.Empty)
                return;
            // A fresh helper bound to this strip is made per call, so nothing carries over between
            // loads.
            XmlMenuHelper xmh = new XmlMenuHelper(this);
            xmh.LoadDynamicMenu(xmlPath, receiver);
        }

        public void LoadDynamicMenu(XmlTextReader reader, object receiver)
        {
            XmlMenuHelper xmh = new XmlMenuHelper(this);
            xmh.LoadDynamicMenu(reader, receiver);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container is released only on an explicit Dispose, not when disposing is false.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows.Forms Class Composition Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #endregion
    }

}
