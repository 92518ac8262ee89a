/*
 * One gift tile of the daily reward grid. Init sets it for one day relative to the current day: it
 * picks the closed, rare or opened sprite, and it shows the coins or the skin icon only when the
 * tile is opened. Init also keeps the reward so that PlayAnim can later switch the current day's
 * tile to its opened state, choosing coins or skin, with an effect and a punch scale.
 */
using System;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using TalraTia.Tech;
using Random = UnityEngine.Random;

namespace TalroDor.DalmevanTune
{
    public class DailyRewardUIGift : MonoBehaviour
    {
        public Animator ShakingAnim;
        public Image SpriteImage;
        public TextMeshProUGUI DayText;
        public Sprite ClosedDefaultGift;
        public Sprite ClosedRareGift;
        public Sprite OpenedGift;
        public GameObject OpenFX;
        public GameObject OpenCoin;
        public TextMeshProUGUI OpenCoinText;
        public Image OpenSkin;

        private DailyRewardDatas.DailyReward _reward;

        /// <summary>
        /// The day's gift: open with its reward once its day is past, else closed (the rare one
        /// with its own look); the current day's shakes.
        /// </summary>
        public void Init(bool isRare, int dayIndex, int currentDay, DailyRewardDatas.DailyReward reward)
        {
            // Day labels count from 1, so index 0 shows "Day 1".
            DayText.text = "Day " + (dayIndex + 1);
            OpenCoinText.text = reward.Coins.ToString();
            _reward = reward;
            // Days before currentDay count as claimed. For example, with currentDay 2, days 0 and
            // 1 are open, day 2 shakes, and later days stay closed.
            bool open = dayIndex < currentDay;
            SpriteImage.sprite = open ? OpenedGift : isRare ? ClosedRareGift : ClosedDefaultGift;
            OpenCoin.SetActive(open && reward.Skin == null);
            OpenSkin.gameObject.SetActive(open && reward.Skin != null);
            // The skin icon is set even on closed tiles, so PlayAnim only has to switch its object
            // on.
            if (reward.Skin != null)
                OpenSkin.sprite = reward.Skin.icon;
            OpenFX.SetActive(false);
            ShakingAnim.enabled = dayIndex == currentDay;
        }

        /// <summary>
        /// The gift opens on its reward.
        /// </summary>
        public void PlayAnim()
        {
            ShakingAnim.enabled = false;
            SpriteImage.sprite = OpenedGift;
            OpenFX.SetActive(true);
            OpenCoin.SetActive(_reward.Skin == null);
            OpenSkin.gameObject.SetActive(_reward.Skin != null);
            transform.DOPunchScale(Vector3.one * 0.2f, 0.3f);
        }
    }
}
