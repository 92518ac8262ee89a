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
    
        public void OnGameManagerStarted()
        {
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

        IEnumerator COShow()
        {
            yield return new WaitForSeconds(.2f);
        }        

        public void OnGameStarted(bool isStarted)
        {   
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
