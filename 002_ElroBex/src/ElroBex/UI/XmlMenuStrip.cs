/*
 * Provides a MenuStrip that fills itself from an XML menu file through XmlMenuHelper. A form sets
 * XmlPath and calls LoadDynamicMenu, passing the object or Type whose methods handle the clicks.
 * Each load creates a new helper over this strip, which clears and rebuilds its items.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

namespace ElroBex.UI
{
    public class XmlMenuStrip : MenuStrip
    {
        string m_xmlPath;
        private IContainer components = null;

        public XmlMenuStrip()
        {
            InitializeComponent();
        }
            
        public XmlMenuStrip(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }
        
        [ToolboxItemAttribute("Extended"), Category("Extended"), Description("The path to the Menu XML configuration file.")]
        public string XmlPath
        {
            get { return m_xmlPath; }
            set
            {
                if (m_xmlPath != value)
                    m_xmlPath = value;
            }
        }

        public void LoadDynamicMenu(object receiver)
        {
            // Loads from whatever XmlPath currently holds.
            LoadDynamicMenu(XmlPath, receiver);
        }

        public void LoadDynamicMenu(string xmlPath, object receiver)
        {
            // An empty path skips loading and keeps the current items.
            if (xmlPath == String.Empty) return;
            XmlMenuHelper helper = new XmlMenuHelper(this);
            helper.LoadDynamicMenu(xmlPath, receiver);
        }

        public void LoadDynamicMenu(XmlTextReader reader, object receiver)
        {
            XmlMenuHelper helper = new XmlMenuHelper(this);
            helper.LoadDynamicMenu(reader, receiver);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
