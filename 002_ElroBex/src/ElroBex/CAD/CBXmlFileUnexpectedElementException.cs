/*
 * Builds exceptions that report an unexpected XML element by name. The two XmlTextReader overloads
 * add the reader's current line number to the message, while the XmlReader overload reports the
 * name alone.
 */
using System;
using System.Runtime.CompilerServices;
using System.Xml;
namespace ElroBex.CAD
{
	public class CBXmlFileUnexpectedElementException : Exception
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CBXmlFileUnexpectedElementException(string element, XmlTextReader reader) : base(string.Format("Unexpected element {0} at {1}", element, reader.LineNumber))
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public CBXmlFileUnexpectedElementException(XmlTextReader reader) : base(string.Format("Unexpected element {0} at {1}", reader.Name, reader.LineNumber))
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public CBXmlFileUnexpectedElementException(XmlReader reader) : base(string.Format("Unexpected element {0}", reader.Name))
		{
		}
	}
}
