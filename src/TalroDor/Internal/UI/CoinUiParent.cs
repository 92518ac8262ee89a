using UnityEngine;
using TMPro;
using DG.Tweening;
using TalraTia.Tech.Items;
using TalroDor.Utils;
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

		private RewardManagerSettings settings => MenuManagerSettings.instance.RewardManager;

		[SerializeField] AAGameEvent onUpdateCoinTotal;

		public TextMeshProUGUI textCoin;

		public Canvas canvas;

		public CanvasGroup canvasGroup;

		/// <summary>
		/// Looked up by key on every access; GetOrCreate makes the currency the first time it is
		/// asked for.
		/// </summary>
		public Currency coinCount => InventorySystem.currencySystem.GetOrCreate( "AADalmevanCoin" );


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

		/// <summary>
		/// Sets the total to an absolute value rather than adding to it, then notifies listeners.
		/// </summary>
		public void ForceAddCoin( int total )
		{
			coinCount.ForceValue( total );
			OnUpdateCoinTotal();
		}

		void Awake()
		{
		}

        private void Start()
        {
			Show();
			StartCoroutine( "ForceCoinRefresh" );
        }


		public void Show()
		{
			canvas.enabled = true;
			canvas.sortingOrder =  2;
			canvasGroup.DOFade( 1f, 0.5f );
		}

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

		/// <summary>
		/// Writes the current total back unchanged, so the only effect is raising the update event
		/// to refresh displays.
		/// </summary>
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

		/// <summary>
		/// The event is optional; when unassigned, totals still change but nothing is notified.
		/// </summary>
		public void OnUpdateCoinTotal()
		{
			if( onUpdateCoinTotal != null )
				onUpdateCoinTotal.Raise();
		}

	}
}
