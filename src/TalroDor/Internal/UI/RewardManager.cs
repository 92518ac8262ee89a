using System;
using System.Collections;
using System.Collections.Generic;
using TalroDor.Internal.SOEvent;
using TalroDor.Internal.Settings.UI;
using TalroDor.DalmevanTune;
using DG.Tweening;
using UnityEngine;

namespace TalroDor.Internal.UI
{
	public class RewardManager : PrefabMonoBehavior
	{
		private void AddMaterialToImages()
		{
		}

		private MenuManagerSettings menuManagerSettings
		{
			get
			{
				return MenuManagerSettings.instance;
			}
		}

		private RewardManagerSettings settings
		{
			get
			{
				return RewardManagerSettings.instance;
			}
		}

		/// <summary>
		/// The coins earned that the next flight pays, kept by the counter.
		/// </summary>
		public int coinsEarned
		{
			get
			{
				return coinUiParent.coinsEarned;
			}
			set
			{
				coinUiParent.coinsEarned = value;
			}
		}

		/// <summary>
		/// Preloads the pool of flying coins, and doubles from the start if the gold event runs.
		/// </summary>
		private void Start()
		{
			instance = this;
			OnTemporaryEventsRefreshed(TemporaryEventType.GoldMilestone_3x, false);
			coinUIspawned = new List<CoinUI>();
			for (int i = 0; i < coinPreloadCount; i++)
			{
				var coin = Instantiate(coinUIPrefab, transform);
				coin.gameObject.SetActive(false);
				coinUIspawned.Add(coin);
			}
		}

		public static Coin3D SpawnCoin(Vector3 pos, Quaternion rot, Transform container)
		{
			var coin = (Coin3D) instance.coin3DPrefab.Spawn(pos);
			coin.transform.SetParent(container);
			coin.transform.rotation = rot;
			return coin;
		}

		/// <summary>
		/// Flies coins from startT to targetT. With addToCurrency the coins earned (twice as many
		/// while the gold event runs) fly and each pays its share as it lands, so the counter
		/// counts up; otherwise fakeAmount only shows the flight. The callback runs once the last coin has landed.
		/// </summary>
		public static void SpawnUICoins(RectTransform startT, RectTransform targetT, RectTransform parent, Action callback, bool ForceStartPos = false, bool addToCurrency = true, int fakeAmount = 50)
		{
			var m = instance;
			m.startT = startT;
			m.targetT = targetT;
			m.parent = parent;
			m.addToCurrency = addToCurrency;
			m.callbackAnimCoins = callback;
			m.callbackCount = 0;
			m.total = addToCurrency ? m.coinsEarned * (m._doubleCoins ? 2 : 1) : fakeAmount;
			// At most loopCoinsEarnDivide coins fly, each carrying an even share of the total.
			m.loop = Mathf.Min(m.total, loopCoinsEarnDivide);
			if (m.loop <= 0)
			{
				m.loop = 0;
				callback?.Invoke();
				return;
			}
			m.coinShare = (float) m.total / m.loop;
			for (int d = 0; d < m.loop; d++)
			{
				var coin = m.coinUIspawned.Find(c => !c.gameObject.activeSelf);
				if (coin == null)
				{
					coin = Instantiate(m.coinUIPrefab, m.transform);
					m.coinUIspawned.Add(coin);
				}
				AnimCoin(coin, startT, targetT, parent, d, callback, ForceStartPos);
			}
		}

		/// <summary>
		/// The coin appears around the start, grows in, then flies to the target, where it is
		/// collected.
		/// </summary>
		private static void AnimCoin(CoinUI coin, RectTransform startT, RectTransform targetT, RectTransform parent, int d, Action callback, bool forceStartPos)
		{
			coin.transform.SetParent(parent, false);
			coin.rect.position = startT.position + (Vector3) (UnityEngine.Random.insideUnitCircle * instance.coinSpawnRadius);
			coin.gameObject.SetActive(true);
			coin.OnSpawned();
			coin.DOScale(startT, targetT, d, () => coin.DOMove(startT, targetT, d, DOCollectCoin), forceStartPos);
		}

		private void CallbackAnimScale()
		{
		}

		private IEnumerator COSpawnDiamondUI()
		{
			return null;
		}

		public void OnMainSceneWillBeReloaded()
		{
			CancelCurrentAnim();
		}

		/// <summary>
		/// A coin landed on the counter: it pays its share (the shares add up to the total), and
		/// after the last one the callback runs.
		/// </summary>
		public void OnCollectCoin()
		{
			callbackCount++;
			if (addToCurrency)
			{
				coinUiParent.AddCoin(Mathf.RoundToInt(coinShare * callbackCount) - Mathf.RoundToInt(coinShare * (callbackCount - 1)));
			}
			coinDestination.DOKill(true);
			coinDestination.DOPunchScale(Vector3.one * 0.2f, 0.2f).SetUpdate(dotweenIndependantTimeScale);
			if (callbackCount == loop)
			{
				if (addToCurrency)
					coinsEarned = 0;
				callbackAnimCoins?.Invoke();
			}
		}

		public bool IsPlaying()
		{
			return callbackCount < loop;
		}

		/// <summary>
		/// The coins still flying land at once, so every coin is paid.
		/// </summary>
		public void CancelCurrentAnim()
		{
			foreach (var coin in coinUIspawned)
			{
				if (coin.gameObject.activeSelf)
					coin.OnDespawned();
			}
			while (IsPlaying())
			{
				OnCollectCoin();
			}
		}

		public static void ForceCoinsEarned(int forcedValue)
		{
			instance.coinsEarned = forcedValue;
		}

		public static void DOCollectCoin()
		{
			instance.OnCollectCoin();
		}

		public void OnClickedClaimCoin(int mult)
		{
		}

		/// <summary>
		/// The gold event doubles the coins earned while it runs.
		/// </summary>
		public void OnTemporaryEventsRefreshed(TemporaryEventType type, bool firstShow)
		{
			_doubleCoins = TemporaryEventsManager.Instance.IsEventActif(TemporaryEventType.GoldMilestone_3x);
		}

		public RewardManager()
		{
		}

		[SerializeField]
		private CoinUiParent coinUiParent;

		[SerializeField]
		private GlobalBool useRewardManager;

		/// <summary>
		/// Public, so Unity serializes it and shows it in the inspector without SerializeField.
		/// </summary>
		public Camera cam;

		[SerializeField]
		private CoinUI coinUIPrefab;

		[SerializeField]
		private Transform coinDestination;

		[SerializeField]
		private Coin3D coin3DPrefab;

		/// <summary>
		/// 30 applies only when the component is first added. A value saved on the prefab or in the
		/// scene overrides it.
		/// </summary>
		[SerializeField]
		private int coinPreloadCount = 30;

		[Header("Animation parameters")]
		[SerializeField]
		private float coinSpawnRadius = 50f;

		[SerializeField]
		private bool dotweenIndependantTimeScale = true;

		public static RewardManager instance;

		private List<CoinUI> coinUIspawned;

		private RectTransform startT;

		private RectTransform targetT;

		private RectTransform parent;

		private bool _doubleCoins;

		/// <summary>
		/// Const, so it cannot be tuned on the prefab, unlike the serialized fields around it.
		/// </summary>
		private const int loopCoinsEarnDivide = 50;

		private float coinShare;

		private int loop;

		private int total;

		private bool addToCurrency;

		private Action callbackAnimCoins;

		private int callbackCount;

		[SerializeField]
		private AAGameEvent onUpdateCoinTotal;

		/// <summary>
		/// These three fields are private without SerializeField, so Unity does not serialize them.
		/// They keep their initializer values (50, 0.2, true) and never appear in the inspector.
		/// </summary>
		private float diamondsSpawnRadius = 50f;

		private float diamondsCountTextDelay = 0.2f;

		private bool showDiamondsText = true;
	}
}
