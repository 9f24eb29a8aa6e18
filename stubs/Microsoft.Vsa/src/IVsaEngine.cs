// Stand-in for the VSA engine: only the types and members VBScriptHost uses.

using System.Reflection;

namespace Microsoft.Vsa
{
    public interface IVsaEngine
    {
        string RootMoniker { get; set; }

        IVsaSite Site { get; set; }

        string Name { get; set; }

        string RootNamespace { get; set; }

        bool GenerateDebugInfo { get; set; }

        IVsaItems Items { get; }

        bool IsRunning { get; }

        Assembly Assembly { get; }

        void InitNew();

        void SetOption(string name, object value);

        bool Compile();

        void Run();

        void Reset();

        void RevokeCache();
    }
}
