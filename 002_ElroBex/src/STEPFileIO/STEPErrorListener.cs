using System;
using Antlr4.Runtime;

namespace STEPFileIO
{
    /// <summary>
    /// Handles both lexer (int symbol) and parser (token) errors. The first syntax error throws and
    /// ends the import; the message gives its line and column.
    /// </summary>
    class STEPErrorListener : BaseErrorListener, IAntlrErrorListener<int>
    {
        public void SyntaxError(IRecognizer recognizer, int offendingSymbol, int line, int charPositionInLine, string msg, RecognitionException e)
        {
            throw new Exception(string.Format("line {0}:{1} {2}", line, charPositionInLine, msg));
        }

        public override void SyntaxError(IRecognizer recognizer, IToken offendingSymbol, int line, int charPositionInLine, string msg, RecognitionException e)
        {
            base.SyntaxError(recognizer, offendingSymbol, line, charPositionInLine, msg, e);
            throw new Exception(string.Format("line {0}:{1} {2}", line, charPositionInLine, msg));
        }
    }
}
