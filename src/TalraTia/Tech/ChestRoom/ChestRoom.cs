using System;
using TMPro;
using UnityEngine;
using System.Linq;
using TalraTia.Tech.Items;
using TalraTia.Tech.RVModules;
using TalraTia.Tool.QuaroVik;

namespace TalraTia.Tech.ChestRoom
{
    public class ChestRoom : RVModule
    {
        public const string NEW_BEST = "NEW BEST";

        /// <summary>
        /// The collected keys: the one count, kept by the keys manager.
        /// </summary>
        public int keysNumber { get => ChestRoomKeysManager.Instance.CurrentKeys; set => ChestRoomKeysManager.Instance.CurrentKeys = value; }
        [Space(50)]
        public int chestsNumber;
        
        [Space(50)]
        public ChestArea chestArea;
        public KeyArea keyArea;
        public BestRewardArea bestRewardArea;
        public PaymentChestRoom payment;
        public GameObject moreKeysButton;
        
        Chest actualChest;

        public delegate void UseKey(Chest _chest);
        
        public static UseKey OnUseKey;

        public delegate void AskForReward();
        
        public static AskForReward OnAskForReward;

        public delegate void TriggerItemAnimator();

        public static TriggerItemAnimator OnTriggerItemAnimator;

        bool canUse;

        [SerializeField] private TalroDor.Internal.SOEvent.AAGameEvent
            onClickedNextLevelButton;

        public override void OnShow()
        {
            base.OnShow();            
            
            chestArea.FillGrid(chestsNumber);
            keyArea.SetKeys(keysNumber);
            bestRewardArea.SetUp(Best.icon, Color.white);
            OnUseKey = OpenChest;
        }

        public void UseAKey(Chest _chest)
        {
            if (keysNumber <= 0)
                return;
 
            Debug.LogError("Keys number: " + keysNumber);
            Debug.LogError("Chest number: " + chestsNumber);

            --keysNumber;
            
            OnUseKey(_chest);
        }
        
        /// <summary>
        /// The best of the room's rewards, which the best reward area shows.
        /// </summary>
        private Reward Best => Rewards.OrderBy(_r => _r.content[0].amount).Last();

        /// <summary>
        /// The key opens the chest: a reward is drawn and shown in it; it is paid at once, but the
        /// best one, the first time it is found, only when the room is closed. With no key left while chests are, more keys
        /// can come from a video, once a showing.
        /// </summary>
        private void OpenChest(Chest _chest)
        {
            keyArea.UseAKey();
            actualChest = _chest;
            actualChest.isOpen = true;
            actualChest.OpenChest();
            reward = RewardPicker.PickOne();
            if (reward == Best && bestRewardArea.reward == null)
            {
                bestRewardArea.reward = reward;
                actualChest.ShowContent(reward.icon, Color.white);
            }
            else
            {
                reward.Collect(1);
                actualChest.ShowContent(reward.icon, Color.white, reward.content[0].amount);
            }

            if (keysNumber > 0 && chestArea.IsChestAvailable())
                return;
            if (chestArea.IsChestAvailable() && payment.IsAvailable && State == RVModuleState.Idle)
                moreKeysButton.SetActive(true);
        }

        /// <summary>
        /// More keys for a video.
        /// </summary>
        public override void Play()
        {
            moreKeysButton.SetActive(false);
            Distribute();
        }
        
        /// <summary>
        /// The video's keys come in OnRVCompleted; the room stays open.
        /// </summary>
        public override void Complete()
        {
        }

        public void UseItemAnimator()
        {
            OnTriggerItemAnimator();
        }
        
        public void RewardCollected()
        {
#if UNITY_ANDROID || UNITY_IOS
            MMVibrationManager.Vibrate(1000);
#endif
            RVWrapper.OnEndRVModule();
            
            bestRewardArea.ClaimReward();
            
            gameObject.SetActive(false);
        }
        
        protected override void OnRVCompleted()
        {
            keysNumber += ChestRoomKeysManager.Instance.KeysNeededToOpen;
            keyArea.SetKeys(ChestRoomKeysManager.Instance.KeysNeededToOpen);
        }
        
        public override void OnHide()
        {
            base.OnHide();
            
            moreKeysButton.SetActive(false);
            foreach (var _chest in chestArea.chestGrid.GetComponentsInChildren<Chest>(true))
                Destroy(_chest.gameObject);
            chestArea.Clean();
            keyArea.Clean();
        }
    }
}
