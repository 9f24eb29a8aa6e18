/*
 * Builds WinForms menus from an XML document and wires each item's Click event to a handler found
 * by reflection. LoadDynamicMenu clears the target collection and turns each top-level element
 * into a separator or a ToolStripMenuItem. GenerateMenusFromXML then recurses into each element's
 * children to fill the drop-downs. Elements with an OnClick attribute go to a FindEventsByName
 * overload: instance methods are searched when the receiver is an object, static methods when it
 * is a Type. When no handler is found, the item is disabled and no error is raised.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Reflection;

namespace ElroBex.UI
{
    public class XmlMenuHelper
    {
        /// <summary>
        /// Collection that LoadDynamicMenu clears and refills: the strip's own items, or a
        /// drop-down item's DropDownItems.
        /// </summary>
        protected ToolStripItemCollection _Items = null;
        /// <summary>
        /// Fallback receiver when LoadDynamicMenu gets null. It is the strip's parent control, such
        /// as the hosting form, and is null for a drop-down item.
        /// </summary>
        protected object _Parent = null;
        #region Ctors

        public XmlMenuHelper(ToolStrip toolstrip)
        {
            _Items = toolstrip.Items;
            _Parent = toolstrip.Parent;
        }

        public XmlMenuHelper(ToolStripDropDownItem toolstripdropdown)
        {
            _Items = toolstripdropdown.DropDownItems;
            _Parent = null;
        }

        #endregion
        
        #region LoadDynamicMenu

        public void LoadDynamicMenu(string xmlPath, object receiver)
        {
            // A relative path is resolved against the application's startup folder.
            if (!Path.IsPathRooted(xmlPath))
            {
                xmlPath = Path.Combine(Application.StartupPath, xmlPath);
            }
            // A missing file leaves the menu untouched; only the reader overload clears items.
            if (File.Exists(xmlPath))
            {
                XmlTextReader reader = new XmlTextReader(xmlPath);
                LoadDynamicMenu(reader, receiver);
            }
        }

        public void LoadDynamicMenu(XmlTextReader xmlReader, object receiver)
        {
            // Clearing first means a second load replaces the menu instead of appending to it.
            _Items.Clear();

            if (receiver == null)
                receiver = _Parent;

            xmlReader.XmlResolver = null;
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(xmlReader);

            // Comments, whitespace and text nodes are skipped. Every element must carry a Text
            // attribute, or the Value access throws.
            foreach (XmlNode node in doc.DocumentElement.ChildNodes)
            {
                if (node.NodeType != XmlNodeType.Element) continue;
                if (node.Attributes["Text"].Value == "-")
                {
                    ToolStripSeparator separator = new ToolStripSeparator();
                    _Items.Add(separator);
                    continue;
                }
                ToolStripMenuItem mnu = new ToolStripMenuItem();
                mnu.Text = node.Attributes["Text"].Value;

                // Without a Name attribute the name is "mnu" plus the letters and digits of Text,
                // so "&Save As..." gives "mnuSaveAs".
                if (node.Attributes["Name"] == null)
                {
                    string mnuName = "mnu";
                    string text = mnu.Text;
                    foreach (char c in text)
                    {
                        if (Char.IsLetterOrDigit(c))
                            mnuName += c.ToString();
                    }
                    mnu.Name = mnuName;
                }
                else {
                    mnu.Name = node.Attributes["Name"].Value;
                }

                if (node.Attributes["OnClick"] != null)
                {
                    // A Type receiver binds static methods of that type; any other receiver binds
                    // instance methods of that object.
                    if (receiver is Type)
                        FindEventsByName(mnu, (Type)receiver, true, "MenuItemOn", node.Attributes["OnClick"].Value);
                    else
                        FindEventsByName(mnu, (object)receiver, true, "MenuItemOn", node.Attributes["OnClick"].Value);
                }
                _Items.Add(mnu);
                // The item just added is last in the collection, so this element's children go
                // into its drop-down.
                this.GenerateMenusFromXML(node, (ToolStripMenuItem)_Items[_Items.Count - 1], receiver);
            }
        }
        #endregion

        /// <summary>
        /// Recursive step: each element child of rootNode is added to menuItem's drop-down with the
        /// top level's separator and OnClick rules, then visited in turn. Recursion ends at
        /// elements with no element children.
        /// </summary>
        private void GenerateMenusFromXML(XmlNode rootNode, ToolStripMenuItem menuItem, object receiver)
        {
            ToolStripMenuItem mnu = null;
            ToolStripSeparator separator = null;

            foreach (XmlNode node in rootNode.ChildNodes)
            {
                if (node.NodeType != XmlNodeType.Element) continue;
                if (node.Attributes["Text"].Value == "-")
                {
                    separator = new ToolStripSeparator();
                    menuItem.DropDownItems.Add(separator);
                    continue;
                }

                mnu = new ToolStripMenuItem();
                mnu.Text = node.Attributes["Text"].Value;

                if (node.Attributes["Name"] == null)
                {
                    string mnuName = menuItem.Name;
                    string text = menuItem.Text;
                    foreach (char c in text)
                    {
                        if (Char.IsLetterOrDigit(c))
                            mnuName += c.ToString();
                    }
                    mnu.Name = mnuName;
                }
                else
                {
                    mnu.Name = node.Attributes["Name"].Value;
                }
                
                menuItem.DropDownItems.Add(mnu);

                // FormLocation is stored verbatim in Tag; nothing in this helper reads it.
                if (node.Attributes["FormLocation"] != null)
                {
                    mnu.Tag = node.Attributes["FormLocation"].Value;
                }

                if (node.Attributes["OnClick"] != null)
                {
                    if(receiver is Type)
                        FindEventsByName(mnu, (Type)receiver, true, "MenuItemOn", node.Attributes["OnClick"].Value);
                    else
                        FindEventsByName(mnu, (object)receiver, true, "MenuItemOn", node.Attributes["OnClick"].Value);
                }
                
                this.GenerateMenusFromXML(node, (ToolStripMenuItem)menuItem.DropDownItems[menuItem.DropDownItems.Count - 1], receiver);
            }
        }


        /// <summary>
        /// Binds, or unbinds when bind is false, sender's Click event to an instance method of
        /// receiver. With prefix "MenuItemOn" and OnClick "Save", it tries MenuItemOnClickSave
        /// first, then Save, matching names case-insensitively among public and non-public methods.
        /// </summary>
        private void FindEventsByName(object sender, object receiver, bool bind, string handlerPrefix, string handlerSuffix)
        {
            EventInfo[] senderEvents = sender.GetType().GetEvents();
            Type receiverType = receiver.GetType();
            MethodInfo receiverEvent;

            BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.IgnoreCase;

            foreach (EventInfo senderEvent in senderEvents)
            {
                // Both branches below break, so at most one handler is attached.
                if (senderEvent.Name != "Click") continue;

                receiverEvent = receiverType.GetMethod(String.Format("{0}{1}{2}", handlerPrefix, senderEvent.Name, handlerSuffix), flags);
                if (receiverEvent == null) receiverEvent = receiverType.GetMethod(handlerSuffix, flags);

                if (receiverEvent != null)
                {
                    // The method's signature must fit the event's handler type, (object,
                    // EventArgs) for Click, or CreateDelegate throws.
                    Delegate handler = Delegate.CreateDelegate(senderEvent.EventHandlerType, receiver, receiverEvent.Name);
                    if (bind) senderEvent.AddEventHandler(sender, handler);
                    else senderEvent.RemoveEventHandler(sender, handler);
                    break;
                }
                else
                {
                    if (sender is ToolStripItem) ((ToolStripItem)sender).Enabled = false;
                    break;
                }
            }
        }

        /// <summary>
        /// Static counterpart of the overload above, with the same lookup order, but the delegate
        /// is created without a target instance.
        /// </summary>
        private void FindEventsByName(object sender, Type receiver, bool bind, string handlerPrefix, string handlerSuffix)
        {
            EventInfo[] senderEvents = sender.GetType().GetEvents();
            Type receiverType = receiver;
            MethodInfo receiverEvent;

            BindingFlags flags = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.IgnoreCase;

            foreach (EventInfo senderEvent in senderEvents)
            {
                if (senderEvent.Name != "Click") continue;

                receiverEvent = receiverType.GetMethod(String.Format("{0}{1}{2}", handlerPrefix, senderEvent.Name, handlerSuffix), flags);
                if (receiverEvent == null) receiverEvent = receiverType.GetMethod(handlerSuffix, flags);

                if (receiverEvent != null)
                {
                    Delegate handler = Delegate.CreateDelegate(senderEvent.EventHandlerType, receiverType, receiverEvent.Name);
                    if (bind) senderEvent.AddEventHandler(sender, handler);
                    else senderEvent.RemoveEventHandler(sender, handler);
                    break;
                }
                else
                {
                    if (sender is ToolStripItem) ((ToolStripItem)sender).Enabled = false;
                    break;
                }
            }
        }
    }
}
