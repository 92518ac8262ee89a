/*
 * Holds a stored win/lose value that goes up by 10 on a success and down by 40 on a failure, kept
 * within [min, max], and maps it onto that range for other code through static calls.
 */
using UnityEngine;
using TalroDor.Internal.SOEvent;

namespace TalroDor.Internal
{
    public class WinLoseRatioManager : MonoBehaviour
    {
        [SerializeField]
        GlobalPlayerPrefsInt winLoseRatioSO = null;
        public int min = 0;
        public int max = 100;
        static WinLoseRatioManager instance = null;
        void Awake()
        {
            if(instance != null)
                Destroy(this);
            else
                instance = this;
        }

        public void OnSuccess(int level,bool isSuccess,int score)
        {
            if (isSuccess)
            {
                winLoseRatioSO.value += 10;
            }
            else
            {
                winLoseRatioSO.value -= 40;
            }

            winLoseRatioSO.value = Mathf.Clamp(winLoseRatioSO.value, min, max);
        }

        public static int GetRatio()
        {
            // Default
            if(instance == null)
                return 50;

            // Takes the value as a percentage of the range and rounds up: with min 20, max 60 and
            // value 35 it gives 20 + ceil(14) = 34.
            return instance.min + Mathf.CeilToInt((instance.max - instance.min) * instance.winLoseRatioSO.value / 100F);
        }

        public static void SetRatio(int newRatio)
        {
            // Writes straight to the asset, without the clamp used in OnSuccess.
            instance.winLoseRatioSO.value = newRatio;
        }
    }
}
