// Stand-in for the VSA engine: only the types and members VBScriptHost uses.

namespace Microsoft.Vsa
{
    /// <summary>
    /// Implemented by the host: supplies the global objects and receives compile errors.
    /// </summary>
    public interface IVsaSite
    {
        void GetCompiledState(out byte[] pe, out byte[] debugInfo);

        object GetEventSourceInstance(string itemName, string eventSourceName);

        object GetGlobalInstance(string name);

        void Notify(string notify, object info);

        /// <summary>
        /// Returns true to go on reporting further errors of the same compile.
        /// </summary>
        bool OnCompilerError(IVsaError error);
    }
}
