/*
 * Shows the coin balance held by the reward settings' currency in a text counter and lets callers
 * change it. Each change goes through the currency and then raises onUpdateCoinTotal, while the
 * text is refreshed by the currency's OnTotalChanged event, subscribed in Awake and removed in
 * OnDestroy. Start fades the canvas in and, one frame later, sets the balance to its own value so
 * listeners redraw; the game-start and level-complete handlers do the same.
 */
using UnityEngine;
using TMPro;
using DG.Tweening;
using System.Collections;
using TalraTia.Tech.Items;
using TalroDor.Internal.SOEvent;
using TalroDor.Internal.Settings.UI;
using UnityEngine.SceneManagement;
using TalraTia.Tech;


namespace TalroDor.Internal.UI
{
    public class CoinUiParent : MonoBehaviour
    {
		int _cointsEarned;
		public int coinsEarned
		{
			set 
			{
				_cointsEarned = value;
			}
			get { return _cointsEarned; }
		}

		private RewardManagerSettings settings => RewardManagerSettings.instance;

		[SerializeField] AAGameEvent onUpdateCoinTotal;

		public TextMeshProUGUI textCoin;

		public Canvas canvas;

		public CanvasGroup canvasGroup;

		/// <summary>
		/// The coin balance, "AADalmevanCoin".
		/// </summary>
		public Currency coinCount => settings.currency;


		/// <summary>
		/// ForceAdd adds a delta, while ForceAddCoin below replaces the whole balance with total.
		/// </summary>
		public void AddCoin( int valueToAdd )
		{
			coinCount.ForceAdd( valueToAdd );
			OnUpdateCoinTotal();
		}

		public void Add1coin( ) 
		{
			coinCount.ForceAdd( 1 );
			OnUpdateCoinTotal();
		}

		public void ForceAddCoin( int total )
		{
			coinCount.ForceValue( total );
			OnUpdateCoinTotal();
		}

		void Awake()
		{
			coinCount.OnTotalChanged += ShowCoinTotal;
		}

		void OnDestroy()
		{
			coinCount.OnTotalChanged -= ShowCoinTotal;
		}

        private void Start()
        {
			Show();
			StartCoroutine( "ForceCoinRefresh" );
        }

		/// <summary>
		/// Once every object has started, forces the total, so every display shows it.
		/// </summary>
		IEnumerator ForceCoinRefresh()
		{
			yield return null;
			ForceAddCoin( coinCount.GetValue() );
		}

		/// <summary>
		/// The counter shows the balance; it answers onUpdateCoinTotal and every change of the
		/// balance.
		/// </summary>
		public void ShowCoinTotal()
		{
			textCoin.text = coinCount.GetValue().ToString();
		}


		public void Show()
		{
			canvas.enabled = true;
			// Sorting order 2 draws this canvas over canvases with a lower order.
			canvas.sortingOrder =  2;
			canvasGroup.DOFade( 1f, 0.5f );
		}

		/// <summary>
		/// Same as Show, but the alpha is set at once, with no fade.
		/// </summary>
		public void ForceShow()
		{
			canvas.enabled = true;
			canvas.sortingOrder = 2;
			canvasGroup.alpha = 1f;
		}

		public void Hide()
		{
			canvasGroup.DOFade( 0f, 0.5f );
			canvas.enabled = false;
		}

		public void OnGameManagerStarted()
		{
			ForceAddCoin( coinCount.GetValue() );
		}

		public void OnGameHasStarted( bool _started )
		{
			ForceAddCoin( coinCount.GetValue() );
		}

		public void OnLevelCompleted( int level , bool success, int score )
		{
			ForceAddCoin( coinCount.GetValue() );
		}

		public void OnUpdateCoinTotal()
		{
			// The event asset is optional; left unassigned, nothing is raised.
			if( onUpdateCoinTotal != null )
				onUpdateCoinTotal.Raise();
		}

	}
}
