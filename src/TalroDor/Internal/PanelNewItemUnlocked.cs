/*
 * A popup for a newly unlocked item that registers itself with its controller in Awake. Show
 * raises onOpenEvent with true, reveals the container, copies the item under objectToShowParent
 * when one is set, writes the type text, tweens the radial images and enables the component. Close
 * hides the container, destroys the copy, kills tweens targeting each radial Image, resets their
 * positions and disables the component. Each Show overwrites instantiateObjectToShow, so only the
 * latest copy is destroyed by Close.
 */
using System.Collections.Generic;
using TalroDor.Internal.SOEvent;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace TalroDor.Internal
{
    public class PanelNewItemUnlocked : MonoBehaviour
    {
        [SerializeField] TextMeshProUGUI text = null;
        [SerializeField] GameObject container = null;
        [SerializeField] PanelNewItemUnlockedControllerSO controller = null;
        [SerializeField] GameObject containerGO = null;
        [SerializeField] List<Image> radialImages = null;
        [SerializeField] Transform objectToShowParent = null;
        [SerializeField] AAGameEvent OnCloseUnlockPopup = null;
        [SerializeField] AAGameEventBool onOpenEvent = null;
        [SerializeField] GameObject instantiateObjectToShow = null;

        void Awake()
        {
            container.SetActive(false);
            // Registering in Awake gives the controller this reference before any Start runs.
            controller.panelNewItemUnlocked = this;
        }

        void Start()
        {
            container.SetActive(false);
        }

        public void Show(Transform objectToShow, string itemType)
        {
            onOpenEvent.Raise(true);
            container.SetActive(true);

            if(objectToShowParent)
            {
                // With no objectToShowParent, no copy is made and instantiateObjectToShow keeps
                // any earlier value for Close to destroy.
                instantiateObjectToShow = Instantiate(objectToShow.gameObject, objectToShowParent); 
            }

            text.text = itemType;

            // Each image gets a random duration between 1 and 1.3 s and two yoyo loops.
            for (int i = 0; i < radialImages.Count; i++)
            {
                var radIMG = radialImages[i];

                radIMG.transform.localPosition = Vector3.zero; // reset position just in case
                radIMG.transform
                .DOLocalMove(new Vector3(0, 0, 0), Random.Range(1f, 1.3f))
                .SetLoops(2, LoopType.Yoyo)
                .SetEase(Ease.InOutSine);
            }
            // The enabled flag tracks open state: Show sets it true and Close sets it false.
            enabled = true;
        }

        public void Close()
        {
            container.SetActive(false);
            Destroy(instantiateObjectToShow);

            for (int i = 0; i < radialImages.Count; i++)
            {
                var radIMG = radialImages[i];
                DOTween.Kill(radIMG);
                radIMG.transform.localPosition = Vector3.zero; // reset position just in case
            }

            enabled = false;
        }
    }
}
