/*
 * Builds and spins the wheel for a WheelOfFortune module. RefreshSlices creates one slice per
 * reward, with either equal sizes or values drawn from the serialized pools. RefreshVisual sets
 * the background sprite and lamp trigger for the module state. Play, called by the module after
 * the RV, turns the slice root toward the chosen reward over a Timer; OnStopped then fades in the
 * background and shows reward particles. Slices are rebuilt on Start and on Playing or Complete,
 * which also sets both rotations back to zero.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using TalraTia.Tech.Items;
using TalraTia.Tech.RVModules;
using TalraTia.Tech.Times;
using TalraTia.Tools.Tools.Extensions;
using Random = UnityEngine.Random;

namespace TalraTia.Tech.WheelOfFortune
{
    public class WheelOfFortuneVisual : RVModuleListener
    {
        [SerializeField] private bool isSizeCommon = true;
        private static readonly int s_Spin = Animator.StringToHash("Spin");
        private static readonly int s_Idle = Animator.StringToHash("Idle");
        
        public Transform Cursor => cursorRoot;
        
        /// <summary>
        /// Pools drawn from without replacement, one value per slice, and refilled when empty. They
        /// are read only when isSizeCommon is false.
        /// </summary>
        [SerializeField]
        private float[] perSlicePercentage;
        [SerializeField]
        private int[] perSliceSizeInDegree;
        [SerializeField]
        private GameObject prefab;
        private List<WheelOfFortuneSlice> slices;
        [SerializeField]
        private WheelOfFortuneVisualData visual;
        [SerializeField]
        private WheelOfFortuneSequenceData sequence;
        [SerializeField]
        private Transform canvasGroupBackground;
        [SerializeField]
        private Transform sliceRoot;
        [SerializeField]
        private Transform cursorRoot;
        [SerializeField]
        private Animator lampsAnimator;
        [SerializeField]
        private ParticleSystem particlesReward;
        private Timer timer;
        /// <summary>
        /// Reset to zero on every rebuild, so each spin starts from the wheel's rest position.
        /// </summary>
        private float startingAngle;
        private float completeRotation;

        public override void Start()
        {
            base.Start();
            RefreshSlices();
            RefreshVisual();
        }
        
        protected override void OnStateChange(RVModuleState state)
        {
            switch (state)
            {
                case RVModuleState.Idle:
                    break;
                case RVModuleState.Playing:
                case RVModuleState.Complete:
                    Refresh();
                    break;
            }
        }

        private void Refresh()
        {
            RefreshSlices();
            RefreshVisual();
        }

        private void RefreshSlices()
        {
            // Old slices are destroyed before rebuilding, so refreshes do not stack wheels.
            if(slices != null)
            {
                foreach (var slice in slices)
                {
                    Destroy(slice.gameObject);
                }
            }

            slices = new List<WheelOfFortuneSlice>();
            var rewardsCount = Root<WheelOfFortune>().Rewards.Count;
            var availablePerSliceSizeInDegree = new List<int>();
            availablePerSliceSizeInDegree.AddRange(perSliceSizeInDegree);
            var availablePerSlicePercentage = new List<float>();
            availablePerSlicePercentage.AddRange(perSlicePercentage);
            var rot = 0f;
            for (var i = 0; i < rewardsCount; i++)
            {
                int size;
                float percentage;
                if(isSizeCommon)
                {
                    // Integer division: 7 rewards give 51 degrees each, so 357 degrees are covered
                    // and 3 are left at the end.
                    size = 360 / rewardsCount;
                    percentage = 1f / rewardsCount;
                }
                else
                {
                    // Size and percentage are drawn independently, so they are not paired. With a
                    // pool of 4 and 6 rewards, the first 4 slices use each value once, then the
                    // pool refills.
                    var sizeIndex = Random.Range(0, availablePerSliceSizeInDegree.Count);
                    var percentageIndex = Random.Range(0, availablePerSlicePercentage.Count);
                    size = availablePerSliceSizeInDegree[sizeIndex];
                    percentage = availablePerSlicePercentage[percentageIndex];
                    availablePerSliceSizeInDegree.RemoveAt(sizeIndex);
                    availablePerSlicePercentage.RemoveAt(percentageIndex);
                    if(availablePerSliceSizeInDegree.Count == 0)
                        availablePerSliceSizeInDegree.AddRange(perSliceSizeInDegree);
                    if(availablePerSlicePercentage.Count == 0)
                        availablePerSlicePercentage.AddRange(perSlicePercentage);
                }
                // Under the slice root, whose size the slice reads.
                var slice = Instantiate(prefab, sliceRoot).GetComponent<WheelOfFortuneSlice>();
                // Slice i starts at rot, the truncated sum of the earlier sizes. Play looks up
                // slices by index in Rewards, so rewardCandidates must be in the same order.
                slice.Init(Root<WheelOfFortune>().RewardPicker.Config.rewardCandidates[i], percentage, (int) rot, visual, i);
                slices.Add(slice);
                rot += size;
            }
            startingAngle = 0f;
            // Negative z is applied because the wheel turns clockwise as the angle grows.
            sliceRoot.eulerAngles = new Vector3(0, 0, -startingAngle);
            completeRotation = 0f;
            cursorRoot.eulerAngles = new Vector3(0, 0, -completeRotation);
        }

        private void RefreshVisual()
        {
            // The background is touched only when the module is Complete or a before-spin sprite
            // exists. These checks rely on the order Idle < Playing < Complete.
            if(State == RVModuleState.Complete
               || visual.backgroundBeforeSpin != null)
            {
                if(State == RVModuleState.Complete)
                {
                    canvasGroupBackground.gameObject.SetActive(true);
                    canvasGroupBackground.transform.GetChild(0).GetComponent<Image>().sprite = visual.backgroundAfterSpin;
                }
                else
                {
                    canvasGroupBackground.gameObject.SetActive(State > RVModuleState.Idle);
                    canvasGroupBackground.transform.GetChild(0).GetComponent<Image>().sprite = State < RVModuleState.Playing 
                        ? visual.backgroundBeforeSpin
                        : visual.backgroundAfterSpin;
                }
            }
                
            // Lamps idle before Playing and spin from Playing on.
            lampsAnimator.SetTrigger(State < RVModuleState.Playing ? s_Idle : s_Spin);
        }

        public void Play(Reward reward)
        {
            // If no reward has this id, index is -1 and the slice lookup below throws.
            var index = Root<WheelOfFortune>().Rewards.FindIndex(r => r.id == reward.id);
            // Twenty full turns plus the middle of the reward's slice. For example, 8 rewards at
            // index 3 give 45 degrees per slice, so 7200 + 157.5, and the wheel rests at 157.5 degrees.
            completeRotation = startingAngle + 360f * 20f + slices[index].MedianAngle;
            // Any earlier spin timer is stopped, so two timers never drive the wheel.
            timer?.Stop();
            timer = new Timer(sequence.duration);
            timer.OnTick += OnTick;
            timer.OnCompleted += _ => timer.Fire();
            timer.OnStopped += OnStopped;
            timer.Start();
        }

        private void OnTick(Timer _timer)
        {
            // The curve eases the progress. At a curve value of 0.5, the example in Play puts the
            // wheel at 3678.75 degrees and the cursor at 5 degrees.
            var progress = _timer.Pourcentage;
            sliceRoot.eulerAngles = new Vector3(0, 0,
                -Mathf.Lerp(startingAngle, completeRotation, sequence.curve.Evaluate(progress)));
            // The cursor tilts from 0 to 10 degrees with the same easing.
            cursorRoot.eulerAngles = new Vector3(0, 0,
                -Mathf.Lerp(0f, 10f, sequence.curve.Evaluate(progress)));
        }

        private void OnStopped(Timer _timer)
        {
            canvasGroupBackground.gameObject.SetActive(true);
            var canvasGroup = canvasGroupBackground.GetComponent<CanvasGroup>();
            // The alpha starts at zero, so the half-second tween fades the background in.
            canvasGroup.alpha = 0;
            DOTween.To(() => canvasGroup.alpha, (v) => canvasGroup.alpha = v, 1f, .5f);
            lampsAnimator.SetTrigger(s_Idle);
            var color = visual.rewardColor;
            // Keeps the reward color's hue with a fixed low alpha for the particles.
            color.a = 0.1882353f;
            var main = particlesReward.main;
            main.startColor = color;
            particlesReward.gameObject.SetActive(true);
        }

        protected override void OnDestroy()
        {
            // Stopped so later ticks never touch destroyed transforms.
            timer?.Stop();
            base.OnDestroy();
        }
    }
}
