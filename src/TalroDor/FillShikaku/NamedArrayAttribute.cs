/*
 * Property attribute carrying one string field, nameProperty.
 */
using UnityEngine;

namespace TalroDor.FillShikaku
{
	public class NamedArrayAttribute : PropertyAttribute
	{
		public string nameProperty;
	}
}
