/*
 * Exception for the context extension that pairs a message with a settable ContextExceptionType
 * category.
 */
using System;
using strange.extensions.context.api;

namespace strange.extensions.context.impl
{
    public class ContextException : Exception
    {
		public ContextException()
			:base()
		{}

        public ContextException(string message, ContextExceptionType exceptionType)
			: base(message)
		{
			type = exceptionType;
		}

		public ContextExceptionType type { get;set;}
    }
}
