using System.Collections;
using TalroDor.Internal.Settings;
using UnityEngine;

namespace TalraTia.Tool.Shop
{
	public partial class ButtonMetasVisibilityHandler
	{
		/// <summary>
		/// Once the level is won, the buttons show as the level reached says.
		/// </summary>
		private IEnumerator Routine_ActiveAfterLevelCompleted()
		{
			int level = CurrentLevel.Get();
			yield return new WaitUntil(() => CurrentLevel.Get() > level);
			this.isInit = false;
			this.OnABTestInitialized();
		}
	}
}
