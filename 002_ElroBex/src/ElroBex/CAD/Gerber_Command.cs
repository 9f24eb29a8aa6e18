namespace ElroBex.CAD
{
    /// <summary>
    /// Base of the parsed Gerber commands; Text keeps the command text a command was made from.
    /// </summary>
    public class Gerber_Command
    {
        public string Text;

        public Gerber_Command()
        {
        }

        public Gerber_Command(string s)
        {
            this.Text = s;
        }
    }
}
