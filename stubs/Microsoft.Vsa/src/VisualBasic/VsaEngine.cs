// Stand-in for the VSA engine: only the types and members VBScriptHost uses.

using System;
using System.Reflection;
using Microsoft.Vsa;

namespace Microsoft.VisualBasic.Vsa
{
    /// <summary>
    /// Visual Basic script engine: compiles the code items with the globals as module fields and
    /// runs the result in memory.
    /// </summary>
    public class VsaEngine : IVsaEngine
    {
        public string RootMoniker { get; set; }

        public IVsaSite Site { get; set; }

        public string Name { get; set; }

        public string RootNamespace { get; set; }

        public bool GenerateDebugInfo { get; set; }

        public IVsaItems Items
        {
            get { throw new NotImplementedException(); }
        }

        public bool IsRunning { get; private set; }

        public Assembly Assembly { get; private set; }

        public void InitNew()
        {
            throw new NotImplementedException();
        }

        public void SetOption(string name, object value)
        {
            throw new NotImplementedException();
        }

        public bool Compile()
        {
            throw new NotImplementedException();
        }

        public void Run()
        {
            throw new NotImplementedException();
        }

        public void Reset()
        {
            throw new NotImplementedException();
        }

        public void RevokeCache()
        {
            throw new NotImplementedException();
        }
    }
}
