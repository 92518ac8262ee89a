using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;



namespace TalroDor.Internal
{
    /// <summary>
    /// Banner whose image, border, text and reflection parent are public, so they are set in the
    /// inspector.
    /// </summary>
    public class UIBandeauSuccessGameOver : MonoBehaviour
    {
        public Image imagePanel;
        public Image imagePanelBorder;
        public TextMeshProUGUI text;

        public RectTransform reflectImagesParent;
        public bool isBonusBandeauAtStart = false;

        private string bandeauBonustext { get { return null; } }
        private void OnEnable()
        {
            
        }

        private void OnDisable()
        {
            
        }

        private void Start()
        {
            
        }
    }

}
