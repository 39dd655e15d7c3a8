// Stand-in for NodeCanvas / ParadoxNotion.Design (attributes): the editor attributes the tasks and states carry.
using System;

namespace NodeCanvas
{
	[AttributeUsage(AttributeTargets.Class)]
	public class CategoryAttribute : Attribute
	{
		public string category;

		public CategoryAttribute(string category)
		{
			this.category = category;
		}
	}
}

namespace ParadoxNotion.Design
{
	[AttributeUsage(AttributeTargets.Class)]
	public class NameAttribute : Attribute
	{
		public string name;

		public NameAttribute(string name)
		{
			this.name = name;
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class DescriptionAttribute : Attribute
	{
		public string description;

		public DescriptionAttribute(string description)
		{
			this.description = description;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class RequiredFieldAttribute : Attribute
	{
	}
}
