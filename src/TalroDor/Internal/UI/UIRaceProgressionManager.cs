using System.Collections.Generic;
using TalroDor.Internal.Settings.UI;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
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
        /// Raised with the player's rank, one plus the challengers ahead, when it changes.
        /// </summary>
        [SerializeField]
        private SOEvent.AAGameEventInt onRankChanged;
        private int _rank = 1;

        private ProgressBarRaceSettings settings => MenuManagerSettings.instance.progressBarRaceSettings;

        /// <summary>
        /// Unity calls Awake before the first OnEnable; OnEnable and OnDisable then run on every
        /// activation change, hence the first-enable flag.
        /// </summary>
        private void Awake()
        {
            Init();
        }

        /// <summary>
        /// A new level: every racer is back at the start.
        /// </summary>
        private void Init()
        {
            _progressionPourcentPlayer.value = 0f;
            _progressionPourcentChallengers.value = new List<float>();
            InitRacer();
        }

        private void OnEnable()
        {
            isFirstEnabled = true;
            SetUIPosition();
        }

        private void OnDisable()
        {
        }

        /// <summary>
        /// The player's mark takes the settings' left colours and the challengers' the right ones;
        /// the first totalOpponentRacerCount challengers race and the others are hidden.
        /// </summary>
        private void InitRacer()
        {
            _progressionPlayer.Setup(settings.colorRoundLeft, settings.colorTextLevelLeft);
            for (int i = 0; i < _progressionChallengers.Count; i++)
            {
                _progressionChallengers[i].Setup(settings.colorRoundRight, settings.colorTextLevelRight);
                _progressionChallengers[i].gameObject.SetActive(i < totalOpponentRacerCount.value);
                _progressionPourcentChallengers.value.Add(0f);
            }
        }

        /// <summary>
        /// The level goes: the player's mark moves on by the share of the level made.
        /// </summary>
        public void IncrementProgression(float pourcentToAdd)
        {
            ForceProgression(_progressionPourcentPlayer.value + pourcentToAdd);
        }

        /// <summary>
        /// The player's mark goes to the share of the level made, from the start (0) to the
        /// finish (1).
        /// </summary>
        public void ForceProgression(float currentProgression)
        {
            _progressionPourcentPlayer.value = Mathf.Clamp01(currentProgression);
            SetUIPosition();
        }

        /// <summary>
        /// NOT USED, just for old render fix
        /// </summary>
        public void OnGameManagerStarted()
        {
        }

        /// <summary>
        /// Each frame of a started game the challengers run on, each crossing the race in the
        /// settings' time, and the marks are placed.
        /// </summary>
        public void OnUpdate(bool gameHasStarted)
        {
            if (!gameHasStarted)
                return;
            for (int i = 0; i < _progressionPourcentChallengers.value.Count; i++)
                _progressionPourcentChallengers.value[i] = Mathf.Clamp01(_progressionPourcentChallengers.value[i] + Time.deltaTime / settings.challengerLevelDuration);
            SetUIPosition();
        }

        /// <summary>
        /// Each mark stands between refPos0 and refPos1 at its racer's share, and a change of the
        /// player's rank is raised; nothing is placed before the first enable.
        /// </summary>
        private void SetUIPosition()
        {
            if (!isFirstEnabled)
                return;
            _progressionPlayer.transform.position = Vector3.Lerp(refPos0.position, refPos1.position, _progressionPourcentPlayer.value);
            for (int i = 0; i < _progressionChallengers.Count; i++)
                _progressionChallengers[i].transform.position = Vector3.Lerp(refPos0.position, refPos1.position, _progressionPourcentChallengers.value[i]);
            int rank = 1;
            foreach (var challenger in _progressionPourcentChallengers.value)
                if (challenger > _progressionPourcentPlayer.value)
                    rank++;
            if (rank != _rank)
                onRankChanged.Raise(_rank = rank);
        }
    }
}
