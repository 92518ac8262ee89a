using TMPro;
using TalroDor.Internal.UI;
using UnityEngine;

namespace TalroDor.Internal
{
	public class ITextScoreInGame : PooledPrefabMonobehavior
	{
		public TMP_Text text;
		public bool isUI;

		public void SetColorScore()
		{
		}

		public void SetColorPerfectText()
		{
		}

		/// <summary>
		/// A text of the menu manager's prefab, made under its canvas at the given screen position.
		/// </summary>
		public static ITextScoreInGame Spawn(string s, IMenuManager menuManager, Vector3 position)
		{
			return Instantiate(menuManager.settings.textScoreInGameUiPrefab, menuManager.canvas.transform).INIT(s, position);
		}

		/// <summary>
		/// Shows the text at the position and returns this text.
		/// </summary>
		public ITextScoreInGame INIT(string s, Vector3 position)
		{
			text.text = s;
			transform.position = position;
			return this;
		}

		private void DOEnable()
		{
		}
		private void OnDisable()
		{
		}
	}
}
