/*
 * A settings asset with no fields of its own, created from the editor's Create menu.
 */
using UnityEngine;

namespace TalroDor.Internal.Settings.UI
{
	[CreateAssetMenu(fileName = "ButtonNextLevelSettings", menuName = "AA/ButtonNextLevelSettings")]
	public class ButtonNextLevelSettings : SOSingleton<ButtonNextLevelSettings>
	{
		/// <summary>
		/// The base class's setup hook is overridden to do nothing.
		/// </summary>
		public override void INIT()
		{
		}
	}
}
