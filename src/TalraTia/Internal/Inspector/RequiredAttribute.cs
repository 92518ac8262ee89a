using System;

namespace TalraTia.Internal.Inspector
{
	/// <summary>
	/// Marks a field the inspector asks to be set.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class RequiredAttribute : Attribute
	{
	}
}
