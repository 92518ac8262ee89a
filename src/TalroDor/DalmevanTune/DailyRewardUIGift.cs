using System;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using TalraTia.CrossSell;
using TalraTia.Tech;
using Random = UnityEngine.Random;

namespace TalroDor.DalmevanTune
{
    /// <summary>
    /// Random is aliased to UnityEngine.Random because System also defines a Random class.
    /// </summary>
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

        public void Init(bool isRare, int dayIndex, int currentDay, DailyRewardDatas.DailyReward reward)
        {
        }

        public void PlayAnim()
        {
        }
    }
}
