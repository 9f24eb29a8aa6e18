// Stand-in for the VSA engine (Microsoft.VisualBasic.Vsa.VsaEngine): only the members VBScriptHost
// uses. The Visual Basic compiler of NuGet Microsoft.CodeAnalysis.VisualBasic does the compiling.

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.Emit;
using Microsoft.CodeAnalysis.VisualBasic;
using Microsoft.Vsa;

namespace Microsoft.VisualBasic.Vsa
{
    /// <summary>
    /// Visual Basic script engine: compiles the code items with the globals as module fields and
    /// runs the result in memory.
    /// </summary>
    public class VsaEngine : IVsaEngine
    {
        // The module that holds one public field per global item.
        private const string GlobalsModule = "VsaGlobals";

        private readonly VsaItems m_Items = new VsaItems();
        private readonly Dictionary<string, object> m_Options = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        private byte[] m_Image;

        public string RootMoniker { get; set; }

        public IVsaSite Site { get; set; }

        public string Name { get; set; }

        public string RootNamespace { get; set; }

        public bool GenerateDebugInfo { get; set; }

        public IVsaItems Items
        {
            get { return m_Items; }
        }

        public bool IsRunning { get; private set; }

        public Assembly Assembly { get; private set; }

        public void InitNew()
        {
        }

        public void SetOption(string name, object value)
        {
            m_Options[name] = value;
        }

        /// <summary>
        /// Compiles every code item; each error goes to Site.OnCompilerError with its 1-based line
        /// in the code item's source, until the site returns false. True when it compiled.
        /// </summary>
        public bool Compile()
        {
            m_Image = null;
            Assembly = null;

            List<SyntaxTree> trees = new List<SyntaxTree>();
            StringBuilder globals = new StringBuilder();
            Dictionary<string, MetadataReference> references = new Dictionary<string, MetadataReference>(StringComparer.OrdinalIgnoreCase);

            foreach (IVsaItem item in m_Items.List)
            {
                if (item is VsaCodeItem)
                {
                    trees.Add(VisualBasicSyntaxTree.ParseText(((VsaCodeItem)item).SourceText ?? "", path: item.Name));
                }
                else if (item is VsaGlobalItem)
                {
                    string type = ((VsaGlobalItem)item).Type;
                    globals.AppendFormat("Public {0} As Global.{1}\r\n", item.Name, type);
                    Type t = FindLoadedType(type);
                    if (t != null)
                    {
                        AddReference(references, t.Assembly.Location);
                        foreach (AssemblyName name in t.Assembly.GetReferencedAssemblies())
                        {
                            AddReference(references, LoadedLocation(name));
                        }
                    }
                }
                else
                {
                    AddReference(references, ResolveReference(((VsaReferenceItem)item).AssemblyName));
                }
            }
            if (globals.Length > 0)
            {
                trees.Add(VisualBasicSyntaxTree.ParseText("Module " + GlobalsModule + "\r\n" + globals + "End Module\r\n", path: GlobalsModule));
            }
            if (GetOption("autoRef"))
            {
                AddReference(references, ResolveReference("Microsoft.VisualBasic.dll"));
                AddReference(references, ResolveReference("System.Core.dll"));
            }

            VisualBasicCompilationOptions options = new VisualBasicCompilationOptions(
                OutputKind.DynamicallyLinkedLibrary,
                rootNamespace: RootNamespace ?? "",
                globalImports: GlobalImport.Parse("System", "Microsoft.VisualBasic"),
                optionStrict: GetOption("strict") ? OptionStrict.On : OptionStrict.Off,
                optionInfer: true,
                optionExplicit: false);
            VisualBasicCompilation compilation = VisualBasicCompilation.Create(
                Name ?? "VsaEngine", trees, references.Values, options);

            using (MemoryStream image = new MemoryStream())
            {
                EmitResult result = compilation.Emit(image);
                foreach (Diagnostic d in result.Diagnostics.Where(d => d.Severity == DiagnosticSeverity.Error))
                {
                    int line = d.Location.IsInSource ? d.Location.GetLineSpan().StartLinePosition.Line + 1 : 0;
                    if (Site != null && !Site.OnCompilerError(new VsaError(line, d.GetMessage())))
                    {
                        break;
                    }
                }
                if (!result.Success)
                {
                    return false;
                }
                m_Image = image.ToArray();
                return true;
            }
        }

        /// <summary>
        /// Loads the compiled image and sets each global from Site.GetGlobalInstance.
        /// </summary>
        public void Run()
        {
            if (m_Image == null)
            {
                throw new InvalidOperationException("The script engine has no compiled script to run.");
            }
            Assembly = Assembly.Load(m_Image);

            string prefix = string.IsNullOrEmpty(RootNamespace) ? "" : RootNamespace + ".";
            Type globals = Assembly.GetType(prefix + GlobalsModule);
            foreach (IVsaItem item in m_Items.List)
            {
                if (item is VsaGlobalItem)
                {
                    globals.GetField(item.Name).SetValue(null, Site.GetGlobalInstance(item.Name));
                }
            }
            IsRunning = true;
        }

        public void Reset()
        {
            IsRunning = false;
        }

        public void RevokeCache()
        {
        }

        private bool GetOption(string name)
        {
            object value;
            return m_Options.TryGetValue(name, out value) && Convert.ToBoolean(value);
        }

        private static void AddReference(Dictionary<string, MetadataReference> references, string path)
        {
            // One reference per file name: the runtime folder and the loaded copy of an assembly
            // may sit in different folders.
            if (!string.IsNullOrEmpty(path) && !references.ContainsKey(Path.GetFileName(path)))
            {
                references.Add(Path.GetFileName(path), MetadataReference.CreateFromFile(path));
            }
        }

        /// <summary>
        /// A path, or a file name looked up (any case) in the runtime's folder.
        /// </summary>
        private static string ResolveReference(string name)
        {
            if (File.Exists(name))
            {
                return name;
            }
            foreach (string file in Directory.GetFiles(RuntimeEnvironment.GetRuntimeDirectory()))
            {
                if (string.Equals(Path.GetFileName(file), name, StringComparison.OrdinalIgnoreCase))
                {
                    return file;
                }
            }
            throw new FileNotFoundException("Script reference not found: " + name, name);
        }

        private static Type FindLoadedType(string fullName)
        {
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type t = a.IsDynamic ? null : a.GetType(fullName, false);
                if (t != null)
                {
                    return t;
                }
            }
            return null;
        }

        private static string LoadedLocation(AssemblyName name)
        {
            try
            {
                return Assembly.Load(name).Location;
            }
            catch (Exception)
            {
                return null;
            }
        }

        private class VsaError : IVsaError
        {
            public VsaError(int line, string description)
            {
                Line = line;
                Description = description;
            }

            public int Line { get; private set; }

            public string Description { get; private set; }
        }
    }
}
