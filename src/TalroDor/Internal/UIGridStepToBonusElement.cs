/*
 * Only holds public references to seven images and one TextMeshPro label; the class defines no
 * methods of its own.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace TalroDor.Internal
{
    public class UIGridStepToBonusElement : AAMonoBehaviour
    {

        public Image imageIconBonus;
        public TextMeshProUGUI textBonus;
        public Image outline;
        public Image inner;
        public Image iconCurrentPosition, iconValidatedLevel;
        public Image gradiantRadial;

        public Image iconGift;
    }  

}
