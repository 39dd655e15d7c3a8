/*
 * Exception for the command extension that carries a CommandExceptionType alongside the message.
 * The parameterless constructor leaves type at the enum's default.
 */
using System;
using strange.extensions.command.api;

namespace strange.extensions.command.impl
{
    public class CommandException : Exception
    {
        public CommandException()
        { }

        public CommandException(string message, CommandExceptionType exceptionType)
            : base(message)
        {
            type = exceptionType;
        }

        public CommandExceptionType type { get; set; }
    }
}
