/*
 * Parser exception that carries the line and column of the failure and appends them to the
 * message, so ("Unexpected end", 3, 14) reads "Unexpected end. At (3,14)".
 */
using System;

namespace Mono.Xml {
	internal class SmallXmlParserException : SystemException
	{
		private int line;
		private int column;

		public SmallXmlParserException (string msg, int line, int column) :
			base (String.Format ("{0}. At ({1},{2})", msg, line, column))
		{
			this.line = line;
			this.column = column;
		}

		public int Line {
			get { return line; }
		}

		public int Column {
			get { return column; }
		}
	}
}
