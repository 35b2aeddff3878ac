using System;

namespace BraviTra.Plot.Common.Attributes
{
	/// <summary>
	/// comment text of an element, e.g. written below a configuration file section header
	/// </summary>
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = false, Inherited = false)]
	internal sealed class CommentAttribute : Attribute
	{
		public CommentAttribute(string comment)
		{
			Comment = comment;
		}

		public string Comment { get; private set; }
	}
}
