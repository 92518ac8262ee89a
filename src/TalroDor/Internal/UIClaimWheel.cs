/*
 * Draws a reward wheel as concentric arc slices sized by ratios, finds the slice the arrow points
 * at, and runs the coin payout that follows. BuildPie turns the weights into fractions of a turn,
 * creates one arc and one label per slice and records each slice's start in angles, which
 * GetBonusCoef later searches. OnClick rebuilds the pie, maps the arrow's rotation to a
 * coefficient, and wires both claim buttons to one collect action that may ask for a rewarded
 * video, counts the balance up on screen, credits the coins, fades the panel and raises the
 * next-level event. The refresh flag, cleared by BuildPie and set by OnClick and OnDisable,
 * decides whether a non-forced build runs.
 */
using TMPro;
using TalroDor.Internal.UI;
using TalroDor.Internal.Settings;
using TalroDor.Internal.Settings.UI;
using ThisOtherThing.UI.Shapes;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;

namespace TalroDor.Internal
{
    [RequireComponent(typeof(CanvasGroup))]
    public partial class UIClaimWheel : MonoBehaviour
    {
        /// <summary>
        /// Both claim buttons get the same collect action in OnClick, so which one is pressed makes
        /// no difference.
        /// </summary>
        public UIButtonClaimWheel buttonClaimXX;
        public UIButtonClaimWheel buttonClaimX1;

        public Transform pieParent;
        public Arc arcPrefab;
        [HideInInspector] public Arc[] arcs;

        /// <summary>
        /// Weights rather than fractions: they are divided by their sum, so {1,1,2} and {2,2,4}
        /// give the same wheel.
        /// </summary>
        public float[] ratios;
        /// <summary>
        /// The weights as fractions of a turn, in slice order; with forceInit they come from Awake
        /// unrotated, otherwise BuildPie rotates them.
        /// </summary>
        float[] realRatios;

        public TextMeshProUGUI textPrefab;
        [HideInInspector] public TextMeshProUGUI[] texts;
        /// <summary>
        /// Coefficient for each slice position, read by index in BuildPie and GetBonusCoef, so it
        /// needs at least as many entries as ratios.
        /// </summary>
        public int[] textCoefs;

        /// <summary>
        /// Start of each slice as a fraction of a turn, filled by BuildPie; the first entry is 0.
        /// </summary>
        float[] angles;
        public string prefix = "x";
        public string suffix = "";

        public RectTransform arrowTransform;

        /// <summary>
        /// When set, Awake builds the pie once and every later BuildPie reuses those unrotated
        /// fractions.
        /// </summary>
        public bool forceInit = false;

        public RectTransform bgToMove;
        public RectTransform txtNumberToMove;
        public RectTransform txtCollectedToMove;

        /// <summary>
        /// True means the next non-forced BuildPie runs; it starts true so the first build happens.
        /// </summary>
        bool refresh = true;

        void Awake()
        {
            // Without forceInit nothing is built here, and the first pie appears in OnClick.
            if (forceInit)
            {
                realRatios = new float[ratios.Length];
                float ratiosSum = 0;
                
                foreach (var item in ratios)                
                    ratiosSum+=item;

                for(int u = 0; u<ratios.Length; u++)
                {
                    // The entry's share of a turn: ratios {1,1,2} give 0.25, 0.25 and 0.5.
                    realRatios[u] = ratios[u] / ratiosSum;
                }

                BuildPie();
            }
        }

        /// <summary>
        /// Arrow tweens are killed where they stand; the others are first jumped to their end
        /// values by DOKill(true).
        /// </summary>
        public void StopAllButtons(bool stopArrow)
        {
            if (DOTween.IsTweening(arrowTransform))
                arrowTransform.DOKill();
            if (DOTween.IsTweening(buttonClaimX1))
                buttonClaimX1.transform.DOKill(true);
            if (DOTween.IsTweening(buttonClaimXX))
                buttonClaimXX.transform.DOKill(true);
            if (DOTween.IsTweening(txtNumberToMove))
                txtNumberToMove.DOKill(true);
            if (DOTween.IsTweening(txtCollectedToMove))
                txtCollectedToMove.DOKill(true);
            if (DOTween.IsTweening(bgToMove))
                bgToMove.DOKill(true);
        }

        /// <summary>
        /// Resets the moving elements before the wheel shows, and hides the no-thanks and claim
        /// buttons of the reward panel, so the reward is paid only through the wheel.
        /// </summary>
        public void OnEnable()
        {
            StopAllButtons(true);
            MoveToDefaultValue();
            rewardContainer.noThanksBtn.gameObject.SetActive(false);
            rewardContainer.claimBtn.gameObject.SetActive(false);
            rewardContainer.claimRvBtn.gameObject.SetActive(false);
        }

        /// <summary>
        /// Sets the three elements to zero scale and grows them back, each over 0.5 s, with the
        /// number overshooting to 1.25 before settling at 1.
        /// </summary>
        void AnchPios()
        {
            Vector2 p1 = new Vector2(0, 1000);
            Vector2 p2 = new Vector2(-650, -700);
            Vector2 p3 = new Vector2(650, -700);

            float s = 1.5F;
            txtNumberToMove.DOLocalMove(p1, s).From(new Vector2(0, 1000));
            txtCollectedToMove.DOLocalMove(p2, s).From(new Vector2(-650, -700));
            bgToMove.DOLocalMove(p3, s).From(new Vector2(650, -700));

            txtNumberToMove.localScale = Vector3.zero;
            txtCollectedToMove.localScale = Vector3.zero;
            bgToMove.localScale = Vector3.zero;

            // The sequence plays its two scale steps one after the other, while the other two
            // scale tweens run alongside it.
            var seq = DOTween.Sequence();
            seq.Append(txtNumberToMove.DOScale(1.25f, .25f));
            seq.Append(txtNumberToMove.DOScale(1f, .25f));

            seq.Play();

            txtCollectedToMove.DOScale(1f, .5f);
            bgToMove.DOScale(1f, .5f);
        }

        /// <summary>
        /// The same points AnchPios animates from; OnEnable and OnClick both put the elements back
        /// here.
        /// </summary>
        void MoveToDefaultValue()
        {
            txtNumberToMove.localPosition = new Vector2(0, 1000);
            txtCollectedToMove.localPosition = new Vector2(-650, -700);
            bgToMove.localPosition = new Vector2(650, -700);
        }

        void MoveToWheenPosition()
        {
            txtNumberToMove.DOLocalMove(new Vector2(0, 420), .8f);
            txtCollectedToMove.DOLocalMove(new Vector2(0, 20), .8f);
            bgToMove.DOLocalMove(new Vector2(0, 20), .8f);
        }


        void Start()
        {
        }

        /// <summary>
        /// Marks the pie stale so the next non-forced build after the wheel is shown again runs.
        /// </summary>
        void OnDisable()
        {
            refresh = true;
        }

        
        /// <summary>
        /// Without forceInit this runs only when refresh is true and rebuilds realRatios rotated by
        /// n; with forceInit it reuses realRatios. Either way the previous arcs and texts go first.
        /// </summary>
        void BuildPie()
        {
            if (forceInit == false)
            {
                if (refresh == false) return;

                // The seed depends only on today's date, so rebuilds on one day get the same n in
                // 0..3; InitState also reseeds UnityEngine.Random for every other caller.
                var seed = System.DateTime.Today.DayOfYear + System.DateTime.Today.Year;
                Random.InitState(seed);
                int n = Random.Range(0, 4);
                realRatios = new float[ratios.Length];

                float ratiosSum = 0;
                foreach (var item in ratios)
                    ratiosSum += item;

                for (int u = 0; u < ratios.Length; u++)
                {
                    // Shifts each fraction n places: ratios {1,1,2} with n = 1 give {0.5, 0.25,
                    // 0.25}. textCoefs are not shifted, so labels and payouts follow slice
                    // position.
                    realRatios[(u+n) % ratios.Length] = ratios[u] / ratiosSum;
                }
            }

            // The old arcs and labels go before the arrays are replaced; Unity carries out Destroy
            // at the end of the frame.
            foreach (var item in arcs)
                Destroy(item.gameObject);
            foreach (var item in texts)
                Destroy(item.gameObject);

            int count = realRatios.Length;

            arcs = new Arc[count];
            texts = new TextMeshProUGUI[count];
            angles = new float[count];

            // a is the running start of the current slice, as a fraction of a turn.
            float a = 0;
            for (int i = 0; i < realRatios.Length; i++)
            {
                var r = realRatios[i];
                Arc arc;
                arcs[i] = arc = Instantiate(arcPrefab.gameObject, pieParent).GetComponent<Arc>();
                // Turns each arc clockwise by its start: fractions {0.5,0.25,0.25} give starts 0,
                // 0.5, 0.75 and rotations 360, 180 and 90 degrees.
                arc.transform.localEulerAngles = new Vector3(0, 0, 360f - a * 360f);
                // Each slice sits on its own ring, 25 units inside the previous one: 400, 375, 350
                // and so on.
                arc.Radius = 400 - (25 * i);
                arc.Thickness = 50;
                arc.Begin = 0;
                arc.End = r;
                arc.Color = ThisOtherThing.UI.ShapeUtils.ColorFromRGB(0xaec511);

                arc.Rebuild();

                texts[i] = Instantiate(textPrefab.gameObject, pieParent).GetComponent<TextMeshProUGUI>();
                // The slice starting at a = 0, normally the first, is labelled X1 whatever its
                // coefficient; the others show prefix plus coefficient, such as x2.
                texts[i].text = (a == 0 ? "X1" : prefix + textCoefs[i]);
                texts[i].color = Color.white;

                angles[i] = a;
                a += r;

                // a already holds the next start, so a - r is this slice's start; the label is
                // turned to it and moved out to the middle of the ring's thickness, 375 for the
                // first ring.
                texts[i].transform.localEulerAngles = new Vector3(0, 0, 360f - ((a - r) * 360f));
                texts[i].GetComponent<RectTransform>().localPosition = -texts[i].transform.up * (arc.Radius - arc.Thickness * 0.5f);
                texts[i].GetComponent<RectTransform>().localScale = Vector3.one * 1.5f;
            }

            refresh = false;
        }

        /// <summary>
        /// Returns the coefficient of the slice before the first one whose start exceeds angle in
        /// degrees, or the last slice's coefficient past its start. Needs BuildPie to have filled
        /// angles.
        /// </summary>
        private int GetBonusCoef(float angle)
        {
            // Starts {0, 0.5, 0.75} are 0°, 180° and 270°: angle 200 is not below 180 but is below
            // 270, so textCoefs[1] is returned; 300 falls through to textCoefs[2].
            for (int i = 1; i < angles.Length; i++)
            {
                if (angle < angles[i] * 360f)
                {
                    return textCoefs[i - 1];
                }
            }

            return textCoefs[angles.Length - 1];
        }

        private void OnDrawGizmos()
        {
            // Draws, in the Scene view only, a red line from the pie centre opposite the arrow's
            // up direction, showing where the arrow points.
            if (arrowTransform)
                Debug.DrawLine(pieParent.position, pieParent.position - arrowTransform.up * 1000f, Color.red);
        }

        /// <summary>
        /// Se lance lors du click sur le bouton "claim"
        /// </summary>
        public int OnClick()
        {
            MoveToWheenPosition();
            MoveToDefaultValue();
            // Forcing refresh makes a non-forced BuildPie rebuild even when a pie already exists.
            refresh=true;
            BuildPie();
            AnchPios();

            rewardContainer.container.SetActive(true);

            //Fireworks
            var confettis = FindObjectOfType<UIConfettis>();
            // Deactivating and reactivating the confetti object runs its OnDisable and OnEnable
            // again.
            confettis.Show();
            var g = confettis.gameObject;
            g.SetActive(false);
            g.SetActive(true);

            // localEulerAngles.z is in [0, 360); z = 90 gives angle 3690, and 90 is passed on.
            int angle = Mathf.RoundToInt(3600 + arrowTransform.localEulerAngles.z);

            // angle % 360 brings the value back into 0..359 degrees before the slice lookup.
            var coef = GetBonusCoef(angle % 360);
            Debug.Log("End: " + angle + " Coef: " + coef);

            int nbCoins = RewardManagerSettings.instance.coinsReward; //Base reward
            int coinEarnTotal = nbCoins; //Reward with claim bonus

            string claimText = "<size=20>COIN</size>";

            // A multiplier above 1 is won with a rewarded video.
            bool boosted = coef > 1;
            
            if(boosted) 
            {
                coinEarnTotal *= coef;
                claimText = "" + coef;
                txtAnim.text = "COIN";
            }
            else
            {
                txtAnim.text = "COINS";
            }
            
            var nbStep = 50;
            // One step for every 50 base coins, and at least one, so a reward under 50 coins is
            // still paid.
            var step = Mathf.Max(1, nbCoins/nbStep);

            // The punch duration grows with the step count within a clamp: step 1 gives 2 × 0.25 =
            // 0.5 s, step 400 gives 75 × 0.25 = 18.75 s.
            var timingPower = Mathf.Clamp(step, 2, 75) * .25f;
            Vector3 shakePower = new Vector3(2, 0, 2);



            txtCollectedNumber.GetComponent<RectTransform>().DOPunchScale(shakePower, timingPower, 2);
            
            txtClaimCoef.text = claimText;
            txtClaimCoef.rectTransform.DOKill();
            txtClaimCoef.rectTransform.localScale = Vector3.one;
            // The multiplier label keeps punching in a yoyo loop until the last count-up step
            // stops it.
            txtClaimCoef.rectTransform.DOPunchScale(shakePower, timingPower, 2).SetLoops(-1, LoopType.Yoyo);
            // The balance before this reward; the count-up starts from it.
            var nCoinsCurrent = RewardManagerSettings.instance.currency.GetValue();
            
            // Both buttons call this one closure, so the flag lets only the first press pay out.
            bool isCollectNowPressed = false;

            System.Action clickCollect = () =>
            {
                if (isCollectNowPressed) return;
                isCollectNowPressed = true;

                if (boosted)
                {
                    // The multiplication happens in the video callback, and only if the video was
                    // watched.
                    AASauce.ShowRewardedVideo(watched => { if (watched) nbCoins *= coef; }, "boosted_wheel_claim");
                }
                else
                {
                    // Without a boost the reward is multiplied by coef, which here is at most 1.
                    nbCoins *= coef;
                }
                
                HideBtnCoins();
                
                
                var numberTime = 4f;
                hidePanell.SetActive(true);
                
                var cg = GetComponent<CanvasGroup>();
                // SetUpdate(true) runs this fade on unscaled time, so a zero timeScale does not
                // hold it.
                DOVirtual.Float(0, 1, .5f, (v) => cg.alpha = v).SetUpdate(true);
                
                float dur = step*.2f;
                
                // Step i shows the start balance plus i + 1 steps' share of the coins after
                // step × 0.01 × i seconds; with step 20 the updates come every 0.2 s, the last at
                // 3.8 s.
                for (int i = 0; i < step; i++)
                {
                    var index = i;
                    // Integer arithmetic: nbCoins 120, step 2 and balance 500 show 560 and then
                    // 620; the last step always shows the balance plus nbCoins exactly.
                    var tempNewText = (nCoinsCurrent + nbCoins * (index + 1) / step).ToString();
                    // This branch runs while the loop is being built, not when the last text
                    // appears, so the label loop stops and the coins are credited at once.
                    if(index == step-1)
                    {
                        var tf = txtClaimCoef.rectTransform;
                        tf.DOKill();
                        tf.localScale = Vector3.one;
                        GlobalCoinChange(nbCoins);
                    }
                    
                    DOVirtual.DelayedCall(step * .01f * index, () =>
                    {
                        // Each update restarts the counter's punch from unit scale, so punches
                        // never pile up.
                        txtCollectedNumber.GetComponent<RectTransform>().DOKill();
                        txtCollectedNumber.GetComponent<RectTransform>().localScale = Vector3.one;
                        txtCollectedNumber.GetComponent<RectTransform>().DOPunchScale(shakePower, timingPower, 2);
                        txtCollectedNumber.text = tempNewText;
                    });
                }

                // After numberTime the panel fades out over 0.5 s, then the wheel state is reset
                // and the game goes on to the next level.
                DOVirtual.DelayedCall(numberTime, () =>
                {
                    DOVirtual.Float(1, 0, .5f, (v) => cg.alpha = v).OnComplete(() =>
                    {
                        cg.alpha = 0;
                        cg.enabled = false;
                        cg.enabled = true;
                        
                        txtCollectedNumber.text = "0";
                        txtClaimCoef.text = "x1";

                        // Turning hidePanell off and on runs OnDisable and OnEnable again on it
                        // and its children.
                        hidePanell.SetActive(false);
                        hidePanell.SetActive(true);
                        // A NextButton pressed during the count-up has already loaded the next
                        // level and destroyed this wheel: that level is not loaded again.
                        bool levelStarted = !this;
                        if (!levelStarted) rewardContainer.OnClickedNextLevelEvent.Raise();
                        // These keys record that the wheel was claimed and when; DateTime.ToString
                        // uses the current culture's format, so any reader must parse it the same
                        // way.
                        PlayerPrefs.SetInt(UIClaimWheel.NEXT_ROUND_KEY,1);
                        var dateAtCompute = System.DateTime.Now;
                        PlayerPrefs.SetString(UIClaimWheel.DATE_WHEEL_CLAIMED_KEY, dateAtCompute.ToString());
                        PlayerPrefs.Save();
                        
                        var nLvl = CurrentLevel.Get() + 1;
                        // CurrentLevel.Get() + 1 is used as the level number; only levels 1 to 7
                        // send the two analytics events, one tagged milestone and one conversion.
                        if(nLvl >= 1 && nLvl <= 7)
                        {
                            AAAnalytics.TrackCustomEvent("Wheel Completed Level " + nLvl, null, "milestone");
                            AAAnalytics.TrackCustomEvent("Wheel Completed Level " + nLvl, null, "conversion");
                        }
                        
                        HideWheel();

                        // The interstitial check waits 0.1 s after HideWheel.
                        DOVirtual.DelayedCall(.1f, () =>
                        {
                            // Any pending pop-up flag, or a level already started, skips the
                            // interstitial this time.
                            if(PopUpManagerY.POP_RATE_11 || levelStarted)
                            {
                                return;
                            }                 
                            
                            if(PopUpManagerY.POP_RATE_1234)
                            {
                                return;
                            }
                            
                            if(PopUpManagerY.POP_NOTIF)
                            {
                                return;
                            }                         

                            // Level 2 gets its own interstitial placement name.
                            if(CurrentLevel.Get() + 1 == 2)
                            {              
                                AASauce.ShowInterstitial(null, true, "bonus_in_out_lvl_2");
                            }
                            else
                            {      
                                AASauce.ShowInterstitial(null, true, "bonus_outside_level");
                            }
                        });                        
                    });
                    
                });
            };

            // Removing old listeners leaves each button with exactly one collect action, bound to
            // this spin's coefficient and coins.
            buttonClaimXX.onClick.RemoveAllListeners();
            buttonClaimX1.onClick.RemoveAllListeners();

            buttonClaimX1.onClick.AddListener(() => clickCollect());
            buttonClaimXX.onClick.AddListener(() => clickCollect());

            // Returns the coefficient of the slice the arrow landed on.
            return coef;
        }
    }
}
