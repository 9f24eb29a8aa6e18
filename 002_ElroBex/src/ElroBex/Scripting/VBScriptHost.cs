/*
 * Hosts a Visual Basic .NET script engine through Microsoft.Vsa. It compiles user script text
 * wrapped in a module and runs that module's main method. Initialise builds the single shared
 * instance, which sets up the engine, its assembly references and the globals app, doc and view;
 * the engine asks for those globals through GetGlobalInstance. AddScript or LoadScript must
 * compile a script before RunScript runs it, and each compile replaces the one code item's source
 * with ScriptHeader prepended. Compiler errors come back through OnCompilerError and are logged
 * with line numbers shifted back to the user's own text.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ElroBex.CAD;
using ElroBex.UI;
using ElroBex.Util;
using Microsoft.Vsa;
using Microsoft.VisualBasic.Vsa;

namespace ElroBex.Scripting
{
    public class VBScriptHost : IVsaSite
    {
        private IVsaEngine m_Engine;
        private IVsaItems m_Items;
        private IVsaCodeItem m_code;
        public ScriptApplication m_ScriptApp;
        private string m_scripthead;
        /// <summary>
        /// Set only by Initialise and stays null until then; a later call replaces it with a new
        /// engine.
        /// </summary>
        public static VBScriptHost Instance;

        public static void Initialise(string moniker, string rootnamespace)
        {
            Instance = new VBScriptHost(moniker, rootnamespace);
        }

        private VBScriptHost(string moniker, string rootnamespace)
        {
            try
            {
                m_Engine = new VsaEngine();
                m_Engine.RootMoniker = moniker;
                m_Engine.Site = this;
                m_Engine.InitNew();
                // Appending the current tick count gives engines created at different moments
                // different names.
                m_Engine.Name = "VBScriptHostEngine" + DateTime.Now.Ticks;
                m_Engine.RootNamespace = rootnamespace;

                m_Engine.SetOption("fast", false);
                m_Engine.SetOption("autoRef", true);
                m_Engine.SetOption("strict", false);

                m_Engine.GenerateDebugInfo = true;

                m_Items = m_Engine.Items;
                // The running assembly is referenced so scripts can compile against
                // ScriptApplication, CADFile and ICADView, the types declared for the globals
                // below.
                AddReference("system.dll", "system.dll");
                AddReference("mscorlib.dll", "mscorlib.dll");
                Assembly assembly = Assembly.GetExecutingAssembly();
                AddReference(assembly.Location, assembly.Location);

                ((IVsaGlobalItem)m_Items.CreateItem("app", VsaItemType.AppGlobal, VsaItemFlag.None)).TypeString = typeof(ScriptApplication).FullName;
                ((IVsaGlobalItem)m_Items.CreateItem("doc", VsaItemType.AppGlobal, VsaItemFlag.None)).TypeString = typeof (CADFile).FullName;
                ((IVsaGlobalItem) m_Items.CreateItem("view", VsaItemType.AppGlobal, VsaItemFlag.None)).TypeString = typeof(ICADView).FullName;

                // This is the only code item; AddScript overwrites its SourceText each time.
                m_code = (IVsaCodeItem)m_Items.CreateItem("VBScript", VsaItemType.Code, VsaItemFlag.None);

                m_ScriptApp = new ScriptApplication();
            }
            catch (Exception ex)
            {
                ThisApplication.AddLogMessage(ex.Message);
                // Logs the failure, then propagates it, so Initialise fails and Instance is not
                // assigned.
                throw ex;
            }
        }

        public void AddObject()
        {
        }

        public void AddReference(string dllname, string name)
        {
            IVsaReferenceItem refItem = (IVsaReferenceItem)m_Items.CreateItem(dllname, VsaItemType.Reference, VsaItemFlag.None);
            refItem.AssemblyName = name;
        }

        public void AddReference(string dllname)
        {
            AddReference(dllname, dllname);
        }

        public void RunScript()
        {
            // When unlicensed, only the expiry message is logged and no script runs.
            if (!_InternalLicenceChecker.IsLicenced())
            {
                ThisApplication.AddLogMessage(TextTranslation.Resource("EVALUATION_EXPIRED"));
                return;
            }

            try
            {
                    if (m_Engine.IsRunning)
                    {
                        m_Engine.Reset();
                    }

                    m_Engine.Run();
                    // Invoke a method
                    Type t = m_Engine.Assembly.GetType("ElroBex.VBScript", true, true);
                    MethodInfo mi = t.GetMethod("main");
                    // If the script has no main, GetMethod returns null and this call throws a
                    // NullReferenceException, which is logged like any other failure.
                    mi.Invoke(this, null);

                    // Reset the engine
                    m_Engine.Reset();

                    // Indicate cache is no longer needed
                    m_Engine.RevokeCache();
            }
            catch (Exception ex)
            {
                ThisApplication.AddLogMessage(ex.Message);

                // Exceptions thrown by script code reach here wrapped by reflection, so the inner
                // message is the one that describes the script's own error.
                if (ex.InnerException != null && ex.InnerException.Message.Length > 0)
                {
                    ThisApplication.AddLogMessage(ex.InnerException.Message);
                }
            }
        }

        public bool AddScript(string strScript)
        {
            if (m_Engine.IsRunning)
            {
                m_Engine.Reset();
            }

            // Layout is the header, a newline, the module line, the PI line, then the user's text;
            // OnCompilerError relies on this layout to fix line numbers.
            m_code.SourceText = ScriptHeader + "\r\n" +
                                "module VBScript\r\n" +
                                "const PI = Math.PI\r\n" +
                                strScript +
                                "\r\nend module";

            try
            {
                // Returns false when compilation fails, after each error has been passed to
                // OnCompilerError.
                return m_Engine.Compile();
            }
            catch (Exception ex)
            {
                ThisApplication.AddLogMessage(ex.Message);
                return false;
            }
        }

        public bool LoadScript(string filename)
        {
            string script;
            // Read errors such as a missing file are not caught here and reach the caller.
            using (StreamReader sr = new StreamReader(filename))
            {
                script = sr.ReadToEnd();
                sr.Close();
            }

            return AddScript(script);
        }

        /// <summary>
        /// Header to be redered in script
        /// </summary>
        public string ScriptHeader
        {
            get { return m_scripthead; }
            set { m_scripthead = value; }
        }

        #region IVsaSite Members

        public bool OnCompilerError(IVsaError error)
        {
            int heads = ScriptHeader.Split('\n').Length + 2;

            ThisApplication.AddLogMessage(TextTranslation.Resource("ERR_SCRIPT_LINE"),
                                          error.Line - heads,
                                          error.Description);
            // Returning true lets the engine go on reporting further errors.
            return true;
        }

        /// <summary>
        /// The engine calls this to resolve the global names; doc and view are read from the active
        /// view when asked for, not when the script was compiled.
        /// </summary>
        public Object GetGlobalInstance(string name)
        {
            switch (name)
            {
                case "app":
                    return m_ScriptApp;
                case "doc":
                    return ElroBexUI.MainUI.ActiveView.CADFile;
                case "view":
                    return ElroBexUI.MainUI.ActiveView;
                default:
                    ThisApplication.AddLogMessage(TextTranslation.Resource("ERR_SCRIPT_UNKNOWN_OBJECT"), name, "VBScript");
                    return null;
            }
        }

        public void GetCompiledState(out Byte[] pe, out Byte[] debugInfo) 
        {
            // No compiled image is kept, so the engine gets nothing cached back.
            pe = null;
            debugInfo = null;
        }

        public object GetEventSourceInstance(string itemName, string eventSourceName)
        {
            return GetGlobalInstance(itemName);
        }

        public void Notify(string notify, object info)
        {
        }

        #endregion
    }
}
