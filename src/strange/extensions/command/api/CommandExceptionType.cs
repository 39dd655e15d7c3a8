namespace strange.extensions.command.api
{
	/// A set of codes indicating what type of exception a command has thrown.
	public enum CommandExceptionType
	{
		/// Override was attempted on Execute().
		EXECUTE_OVERRIDE,
		/// Injection binding to a field or constructor is null.
		NULL_BINDING,
		/// The constructor requires one (and only one) zero-argument constructor.
		BAD_CONSTRUCTOR
	}
}
