using System;
using System.Collections;
using DG.Tweening;
using I2.Loc;
using TMPro;
using UnityEngine;
using TalraTia.BackEnd.Objectification;
using TalraTia.Tech.Items;
using TalraTia.Tech.RVModules;
using TalraTia.Tool.QuaroVik;

namespace TalraTia.Tech.FreeChest
{
    public class ChestCallback : MonoBehaviour
    {
        public Action completeCallback;
        
        public void AnimationComplete()
        {
            completeCallback?.Invoke();
        }

        public void EntryHaptic()
        {
#if UNITY_ANDROID || UNITY_IOS
            MMVibrationManager.Vibrate(1000);
#endif
        }

        public void OpenHaptic()
        {
#if UNITY_ANDROID || UNITY_IOS
            MMVibrationManager.Vibrate(1000);
#endif
        }

        public void IdleHaptic()
        {
#if UNITY_ANDROID || UNITY_IOS
            MMVibrationManager.Vibrate(1000);
#endif
        }

        public void SkinGetHaptic()
        {
#if UNITY_ANDROID || UNITY_IOS
            MMVibrationManager.Vibrate(1000);
#endif
        }
    }

    public class FreeChest : RVModule
    {
        [SerializeField] private Animator animator;
        [SerializeField] private ChestCallback animationCallback;
        [SerializeField] private TextMeshProUGUI rvResourceDescription2;

        protected override void Start()
        {
            base.Start();
            
            // Check to disable
            if (SaveData.Instance.firstTime.TryGetValue(moduleName, out int _skips))
            {
                if (_skips <= 0)
                {
                    if (SaveData.Instance.rvSkips.TryGetValue(moduleName, out var _remainingSkips))
                    {
                        if (_remainingSkips <= 0)
                        {
                            if (SaveData.Instance.oneChestPerSession.TryGetValue(moduleName, out var _perSessions))
                            {
                                if (_perSessions >= 1)
                                {
                                    if (data.currentTry <= 1)
                                    {
                                        ++data.isAvailable;
                                        return;
                                    }
                                    else
                                    {
                                        gameObject.SetActive(false);
                                        return;
                                    }
                                }
                                else
                                {
                                    ++data.isAvailable;
                                    return;
                                }
                            }
                            else
                            {
                                ++data.isAvailable;
                                return;
                            }
                        }
                        else
                        {
                            gameObject.SetActive(false);
                            return;
                        }
                    }
                    else
                    {
                        ++data.isAvailable;
                        return;
                    }
                }
                else
                {
                    gameObject.SetActive(false);
                    return;
                }
            }

            gameObject.SetActive(false);
        }

        public override void OnShow()
        {
            animationCallback.completeCallback = null;
        }

        public override void Play()
        {
            SaveData.Instance.isPlaying = true;
            
            var children = transform.GetComponentsInChildren<Canvas>();
            foreach (var _c in children)
            {
                _c.sortingOrder = 40;
            }
            
            RVWrapper.OnStartRVModule(true);
            
            // Get random prize from the loot table and store it
            reward = RewardPicker.PickOne();
            
            Distribute();
            
            SaveData.Instance.isPlaying = false;

            rvResourceDescription2.text = reward.itemName;
            
            animationCallback.completeCallback = RewardCollected;
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }

        /// <summary>
        /// The video is watched; the chest opens, and the module ends once the reward is collected.
        /// </summary>
        public override void Complete()
        {
            base.Complete();
        }

        protected override void OnRVCompleted()
        {
            animator.SetBool("isOpen", false);
        }

        protected override void OnRVFailed()
        {
            animator.SetBool("fail", true);
        }

        private void RewardCollected()
        {
#if UNITY_ANDROID || UNITY_IOS
            MMVibrationManager.Vibrate(1000);
#endif
            // give reward
            reward.Collect(1);
            
            RVWrapper.OnEndRVModule();
            
            gameObject.SetActive(false);
        }

        public void TurnDownRV()
        {
            RVWrapper.OnStartRVModule(true);
            
            RVWrapper.OnEndRVModule();
            
            gameObject.SetActive(false);
        }
        
        IEnumerator WaitAndHideChest()
        {
            yield break;
        }
    }

}
