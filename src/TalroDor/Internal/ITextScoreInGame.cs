using TMPro;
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
		/// Returns null, so callers must not dereference the result.
		/// </summary>
		public ITextScoreInGame INIT(string s, Vector3 position)
		{
			return null;
			
		}

		private void DOEnable()
		{
		}
		private void OnDisable()
		{
		}
	}
}
