namespace ElroBex.Scripting
{
    /// <summary>
    /// The application object scripts reach as the global "app".
    /// </summary>
    public class ScriptApplication
    {
    }
}
