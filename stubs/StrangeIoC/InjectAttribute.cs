// Stand-in for StrangeIoC's [Inject] attribute: marks the properties (or fields) the injector fills.
using System;

[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
public class InjectAttribute : Attribute
{
	public InjectAttribute()
	{
	}
}
