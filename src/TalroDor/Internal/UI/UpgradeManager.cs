using System.Collections;
using System.Collections.Generic;
using TalroDor.Internal.SOEvent;
using TalroDor.Internal.UI;
using UnityEngine;

namespace TalroDor.Internal.UI
{
    public class UpgradeManager : UIPanelContainer
    {
        [SerializeField] GlobalBool gameHasStarted;
        [SerializeField] List<UpgradeButton> buttons;
        [SerializeField] IncrementalPanelView IncrementalPanelView;

        void Awake()
        {
        }  
    
        /// <summary>
        /// The upgrades are offered while the level waits for its start, when the settings use
        /// them.
        /// </summary>
        public void OnGameManagerStarted()
        {
            if(UpgradeManagerSettings.instance.useUpgradeButtons.value && !gameHasStarted.value)
                Show();
            else
                Hide();
        }    

        /// <summary>
        /// Only the first button offers a rewarded video, so only it needs refreshing when one
        /// becomes available.
        /// </summary>
        private void ONRvAvailable(bool available)
        {
            if(available)
            {
                buttons[0].UpdateButtonDatas();
            }
        }

        public override void Show()
        {
            // COShow only waits 0.2 s and then ends, so it does not delay base.Show.
            StartCoroutine(COShow());
            base.Show();
        }

        /// <summary>
        /// Once the panel is up, the buttons show their levels and prices for the coins held.
        /// </summary>
        IEnumerator COShow()
        {
            yield return new WaitForSeconds(.2f);
            foreach (var button in buttons)
                button.UpdateButtonDatas();
        }        

        public void OnGameStarted(bool isStarted)
        {   
            if(isStarted)
                Hide();
        }

        public void CHRONO_OnSpecificLevelClicked(int l)
        {
        }

        public void OnUpgrade(string _name)
        {
        }

        public void OnAnimCamUpgradeCompleted()
        {
        }
        

        private void OnDisable()
        {
        }
    }
}
