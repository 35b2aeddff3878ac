using System;

namespace BraviTra.Plot.Common.Attributes
{
	/// <summary>
	/// names the legacy (VB6) element that the marked element replaces
	/// </summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = false)]
	internal sealed class Vb6ReferenceAttribute : Attribute
	{
		public Vb6ReferenceAttribute(string name)
		{
		}
	}
}
