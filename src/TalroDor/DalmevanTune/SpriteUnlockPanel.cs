/*
 * A singleton overlay for an unlocked item. Show stores the close callback, fills in the picture
 * and name, shows the container and raises onOpenEvent with true. Close hides the container,
 * raises the event with false, then runs the callback. Only the latest callback is kept, so a
 * second Show before Close replaces the first one.
 */
using System;
using System.Collections.Generic;
using TalroDor.Internal.SOEvent;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using TalraTia.Tech;
using TalraTia.Tool.Shop;

namespace TalroDor.DalmevanTune
{
    public class SpriteUnlockPanel : SingletonMB<SpriteUnlockPanel>
    {
        [SerializeField] private TextMeshProUGUI unlockedText;
        [SerializeField] private Image itemImage;
        [SerializeField] private GameObject containerGO;
        [SerializeField] private List<Image> radialImages;
        [SerializeField] private AAGameEventBool onOpenEvent;

        private Action _onCloseCallback;

        private void Awake()
        {
            containerGO.SetActive(false);
        }

        /// <summary>
        /// Shows the item unlocked, its picture and name, until Close, which then calls back.
        /// </summary>
        public void Show(Sprite sprite, string name, Action onCloseCallback)
        {
            _onCloseCallback = onCloseCallback;
            itemImage.sprite = sprite;
            unlockedText.text = name;
            containerGO.SetActive(true);
            onOpenEvent.Raise(true);
        }

        public void Close()
        {
            containerGO.SetActive(false);
            onOpenEvent.Raise(false);
            // The callback runs last, after the panel is hidden and the event is raised. A null
            // callback is skipped.
            _onCloseCallback?.Invoke();
        }
    }
}
