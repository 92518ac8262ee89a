using System.Collections.Generic;
using TalroDor.Internal.CPM;
using TalroDor.Internal.Settings.UI;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TalroDor.Internal.CPM;
using TalroDor.Internal.Settings;
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace TalroDor.Internal.UI
{
    public class UIRaceProgressionManager : AAMonoBehaviour
    {
        // Is used to know when first enable is done, That prevent setup before enable...
        private bool isFirstEnabled;

        [SerializeField]
        private GlobalInt totalOpponentRacerCount;

        [SerializeField]
        private UIRaceProgression _progressionPlayer;

        /// <summary>
        /// Unity restores a serialized list as empty, not null, when nothing is assigned.
        /// </summary>
        [SerializeField]
        private List<UIRaceProgression> _progressionChallengers;

        [SerializeField]
        private GlobalFloat _progressionPourcentPlayer;

        [SerializeField]
        private GlobalListFloat _progressionPourcentChallengers;

        [SerializeField]
        private Transform refPos0;

        [SerializeField]
        private Transform refPos1;

        /// <summary>
        /// Unity calls Awake before the first OnEnable; OnEnable and OnDisable then run on every
        /// activation change, hence the first-enable flag.
        /// </summary>
        private void Awake()
        {
        }

        private void Init()
        {
        }

        private void OnEnable()
        {
        }

        private void OnDisable()
        {
        }

        private void InitRacer()
        {
        }

        /// <summary>
        /// NOT USED, just for old render fix
        /// </summary>
        public void OnGameManagerStarted()
        {
        }

        /// <summary>
        /// NOT USED, just for old render fix
        /// </summary>
        public void OnUpdate(bool gameHasStarted)
        {
        }

        private void SetUIPosition()
        {
        }
    }
}
