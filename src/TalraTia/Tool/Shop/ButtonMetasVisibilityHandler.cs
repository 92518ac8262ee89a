/*
 * Shows or hides the wheel, free-chest and shop buttons once A/B test data is ready. Start waits
 * until GameManager.Instance exists, then either calls OnABTestInitialized at once or subscribes
 * it to OnInitializationDone. The isInit flag makes every later call return early. Before the
 * third level or the third day all three buttons are hidden; after that each button follows its
 * own A/B threshold.
 */
using System.Collections;
using UnityEngine;
using CyveBex;
using TalroDor;
using TalroDor.Internal;
using TalraTia.Tool.Shop;
using TalroDor.Internal.Settings;

namespace TalraTia.Tool.Shop
{
	public partial class ButtonMetasVisibilityHandler : MonoBehaviour
	{
		public ShopButton shopButton;
		public ButtonWOF buttonWOF;
		public FreeChestButton freeChestButton;

		private bool isInit;

		private void Awake()
		{
			this.isInit = false;
			this.gameObject.SetActive(false);
		}

		private IEnumerator Start()
		{
			yield return new WaitUntil(() => GameManager.Instance != null);

			if (ABTestHandlerInterfaceSO.isInit)
			{
				this.OnABTestInitialized();
			}
			else
			{
				ABTestHandlerInterfaceSO.OnInitializationDone += this.OnABTestInitialized;
			}

			yield break;
		}

		public void OnABTestInitialized()
		{
			if (this.isInit)
			{
				return;
			}
			// With Get() + 1 < 3, stored levels 0 and 1 take this branch.
			if ((CurrentLevel.Get() + 1) < 3)
			{
				this.isInit = true;
				this.buttonWOF.gameObject.SetActive(false);
				this.freeChestButton.gameObject.SetActive(false);
				this.shopButton.gameObject.SetActive(false);
				// Unity cannot start a coroutine on an inactive object, so that object is
				// activated instead.
				if (this.gameObject.activeInHierarchy)
				{
					this.StartCoroutine(this.Routine_ActiveAfterLevelCompleted());
				}
				else
				{
					this.gameObject.SetActive(true);
				}
				return;
			}
			if (GDHelper.DayCounter() < 3)
			{
				this.isInit = true;
				this.buttonWOF.gameObject.SetActive(false);
				this.freeChestButton.gameObject.SetActive(false);
				this.shopButton.gameObject.SetActive(false);
				if (this.gameObject.activeInHierarchy)
				{
					this.StartCoroutine(this.Routine_ActiveAfterLevelCompleted());
				}
				else
				{
					this.gameObject.SetActive(true);
				}
				return;
			}
			this.isInit = true;
			this.gameObject.SetActive(true);
			// For example, with wheelFirstOfferingTurn 5 the wheel shows from stored level 4
			// onward.
			this.buttonWOF.gameObject.SetActive(ABTestHandlerInterfaceSO.instance.wheelFirstOfferingTurn <= (CurrentLevel.Get() + 1));
			this.freeChestButton.gameObject.SetActive(true);
			this.shopButton.gameObject.SetActive(ABTestHandlerInterfaceSO.instance.shopDisplayLevel <= (CurrentLevel.Get() + 1));
		}
	}
}
