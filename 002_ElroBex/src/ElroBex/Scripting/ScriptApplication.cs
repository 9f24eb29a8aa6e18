using ElroBex.UI;

namespace ElroBex.Scripting
{
    /// <summary>
    /// The application object scripts reach as the global "app".
    /// </summary>
    public class ScriptApplication
    {
        /// <summary>
        /// The program's user interface: views, trees, menus and commands.
        /// </summary>
        public ElroBexUI MainUI
        {
            get { return ElroBexUI.MainUI; }
        }

        /// <summary>
        /// Writes a line to the message log.
        /// </summary>
        public void Log(string message)
        {
            ThisApplication.AddLogMessage(message);
        }
    }
}
