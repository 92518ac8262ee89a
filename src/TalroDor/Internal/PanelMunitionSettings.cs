using UnityEngine;

namespace TalroDor.Internal
{
	/// <summary>
	/// Settings of the munition panel.
	/// </summary>
	public class PanelMunitionSettings : ScriptableObject
	{
	}
}
