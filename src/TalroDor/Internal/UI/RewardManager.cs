using System;
using System.Collections;
using System.Collections.Generic;
using TalroDor.Internal.SOEvent;
using TalroDor.Internal.Settings.UI;
using TalroDor.DalmevanTune;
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
				return null;
			}
		}

		private RewardManagerSettings settings
		{
			get
			{
				return null;
			}
		}

		public int coinsEarned
		{
			get
			{
				return default(int);
			}
			set
			{
			}
		}

		private void Start()
		{
		}

		public static Coin3D SpawnCoin(Vector3 pos, Quaternion rot, Transform container)
		{
			return null;
		}

		public static void SpawnUICoins(RectTransform startT, RectTransform targetT, RectTransform parent, Action callback, bool ForceStartPos = false, bool addToCurrency = true, int fakeAmount = 50)
		{
		}

		private static void AnimCoin(CoinUI coin, RectTransform startT, RectTransform targetT, RectTransform parent, int d, Action callback, bool forceStartPos)
		{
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
		}

		public void OnCollectCoin()
		{
		}

		public bool IsPlaying()
		{
			return default(bool);
		}

		public void CancelCurrentAnim()
		{
		}

		public static void ForceCoinsEarned(int forcedValue)
		{
		}

		public static void DOCollectCoin()
		{
		}

		public void OnClickedClaimCoin(int mult)
		{
		}

		public void OnTemporaryEventsRefreshed(TemporaryEventType type, bool firstShow)
		{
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

		private float f;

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
