using System;
using TMPro;
using UnityEngine;
using TalraTia.BackEnd.Loot;
using TalraTia.BackEnd.Objectification;
using TalraTia.Tech.Items;
using TalraTia.Tech.RVModules;
using TalraTia.Tool.QuaroVik;

namespace TalraTia.Tech.ChestRoom
{
    public class ChestRoom : RVModule
    {
        [Space(50)]
        public int keysNumber;
        public int chestsNumber;
        
        [Space(50)]
        public ChestArea chestArea;
        public KeyArea keyArea;
        public BestRewardArea bestRewardArea;
        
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
            
            incentivizedDatabase.InstantiateAssets(-3, parent);
            SubModuleConfig data = VPGameplayDataSaver.Instance.gs_Module_Config_Values[incentivizedDatabase.id] as SubModuleConfig;

            data.wonItem1 = Array.Empty<PackItem>();

            if (data.popup.popup_items != null)
            {
                foreach (var poolItem in data.popup.popup_items)
                {
                    VPGameplayDataSaver.Instance.allItems.itemsDictionary.TryGetValue(poolItem.itemid, out var _itemImage);
                    
                    if(_itemImage == null)
                        VPGameplayDataSaver.Instance.allItems.currenciesDictionary.TryGetValue(poolItem.itemid, out _itemImage);
                    if(_itemImage == null)
                        VPGameplayDataSaver.Instance.allItems.levelPlansDictionary.TryGetValue(poolItem.itemid, out _itemImage);

                    switch (_itemImage)
                    {
                        case ItemImage itemImage:
                            ++this.data.availableStock;
                            break;
                        
                        case CurrencyImage currencyImage:
                            ++this.data.availableStock;
                            break;
                        
                        case LevelPlanImage levelPlanImage:
                            ++this.data.availableStock;
                            break;
                    }
                }
            }

            if (this.data.availableStock > 0)
                ++keysNumber;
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
        
        public override void Play()
        {
            Distribute();
            
            if (rVLauncher.popuplist[1].items.Count > 0 && VPGameplayDataSaver.Instance.gs_CC.itemPrizeAvailable.Value)
            {
                var _itemList = rVLauncher.popuplist[1].items;

                actualChest = _itemList.Count switch
                {
                    1 => null,
                    2 => null,

                    3 => null,
                    _ => null
                };
            }
        }
        
        public override void Complete()
        {
            RVWrapper.OnEndRVModule();
        }

        public void UseItemAnimator()
        {
            OnTriggerItemAnimator();
        }
        
        private void RewardCollected()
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
            ++chestsNumber;
            VPApplicationManager.Hide_LoadingBackground();
            
            Close();
        }
        
        public override void OnHide()
        {
            base.OnHide();
            
            RectTransform[] _itemPositions = transform.GetComponent<IncentivizedPopup>().GiftTypeItemPositions;
 
            foreach (var t in _itemPositions)
            {
                if (t.transform.childCount - 1 < t.GetSiblingIndex())
                    continue;
                var child = t.transform.GetChild(0);
                child.gameObject.SetActive(false);
                DestroyImmediate(child.gameObject);
            }
            
            foreach (var t in _itemPositions)
            {
                t.gameObject.SetActive(false);
            }
        }
    }
}
