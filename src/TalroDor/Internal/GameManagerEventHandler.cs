/*
 * Connects a scene's event and flag assets to a game manager and forwards UI, fever, win/lose and
 * per-frame calls to it. DOAwake must run first: it stores the IGameManager, hands it the level
 * manager and the serialized event assets, subscribes to the current level's progression-completed
 * event, then raises onGameManagerStarted if that asset is set. Every forwarding method uses the
 * stored manager, so calling one before DOAwake dereferences a null field. Settings, colors and
 * the current level are fetched from TalroDorSettings.instance on each read.
 */
using UnityEngine;
using TalroDor.Internal.Settings;
using TalroDor.Internal.Settings.UI;
using TMPro;
using TalraTia.Tech.Items;
using TalroDor.Internal.SOEvent;

namespace TalroDor.Internal
{
    [ExecuteInEditMode]
    public class GameManagerEventHandler : MonoBehaviour
    {
        [SerializeField] private bool HideProperties;
        public LevelManager levelManager;
        private IGameManager iGM;

        [SerializeField] private protected AAGameEvent onGameManagerStarted;
        [SerializeField] private protected AAGameEvent onMainSceneWillBeReload;
        [SerializeField] private protected AAGameEventBool gameHasStartedEvent;
        [SerializeField] private protected AAGameEventIntBoolInt levelCompletedEvent;//level index, levelCompleted, score
        [SerializeField] private protected AAGameEventString gameOverWhyEvent;
        [SerializeField] private protected AAGameEventIntInt initMenuManager;
        [SerializeField] private protected AAGameEvent addFeverAmount;
        [SerializeField] private protected AAGameEventInt addPoint;
        [SerializeField] private protected AAGameEvent incrementProgression;
        [SerializeField] private protected AAGameEventBool incrementProgressionBool;
        [SerializeField] private protected AAGameEventFloat incrementProgressionFloat;
        [SerializeField] private protected AAGameEventInt forceProgressionInt;
        [SerializeField] private protected AAGameEventFloat forceProgressionFloat;
        [SerializeField] private protected AAGameEvent onFeverDone;
        [SerializeField] private protected GlobalBool gameHasStarted;
        [SerializeField] private protected AAGameEvent onShopOpened;
        [SerializeField] private protected AAGameEvent onShopClosed;

        /// <summary>
        /// Read through the settings singleton on every access rather than cached, so they follow
        /// whatever instance is current.
        /// </summary>
        private MenuManagerSettings menuManagerSettings   => TalroDorSettings.instance.menuManagerSettings;
        private IColorManager colorManager => TalroDorSettings.instance.colorManager;
        private CurrentLevel _currentLevel => TalroDorSettings.instance.currentLevel;

        public void DOAwake(IGameManager _iGameManager)
        {
            iGM = _iGameManager;
            // The game manager raises its events and reads its started flag through these assets.
            iGM.levelManager = levelManager;
            iGM.SetGameHasStartedGB(gameHasStarted);
            iGM.gameHasStartedEvent = gameHasStartedEvent;
            iGM.levelCompletedEvent = levelCompletedEvent;
            iGM.onMainSceneWillBeReload = onMainSceneWillBeReload;
            iGM.addFeverAmount = addFeverAmount;
            iGM.onFeverDone = onFeverDone;
            iGM.incrementProgression = incrementProgression;
            iGM.incrementProgressionBool = incrementProgressionBool;
            iGM.incrementProgressionFloat = incrementProgressionFloat;
            iGM.forceProgressionInt = forceProgressionInt;
            iGM.forceProgressionFloat = forceProgressionFloat;
            // The subscription is not removed in this class, so each DOAwake call adds another
            // handler and one completion then calls OnLevelComplete once per call.
            _currentLevel.OnProgressionCompleted.OnEvent += ProgressionCompleted;

            // Unity object truthiness: the raise is skipped when no asset is assigned or the
            // assigned one was destroyed.
            if (onGameManagerStarted)
                onGameManagerStarted.Raise();
        }

        /// <summary>
        /// Editor context-menu action over the level settings assets: index 0 gets
        /// MinProgression_Value, every later one CurrentProgression_IncreaserValue. With three
        /// assets, 0 gets Min and 1 and 2 get the increaser.
        /// </summary>
        [ContextMenu("DO IT")]
        private void DOiT()
        {
            int _i = default;
            foreach (var s in menuManagerSettings._LevelManager.levelSettingsSO)
            {
                //min
                if (_i == 0)
                {
                    s.progression_strat = LevelProgression.MinProgression_Value;
                }
                else
                {
                    s.progression_strat= LevelProgression.CurrentProgression_IncreaserValue;
                }

                _i++;
            }
        }

        /// <summary>
        /// Called by the current level's progression-completed event hooked up in DOAwake.
        /// </summary>
        public void ProgressionCompleted()
        {
            levelManager.OnLevelComplete();
        }

        //--------- UI
        public void OnClickedStartButton()
        {
            iGM.OnClickedButtonStart();
        }
        /// <summary>
        /// The next-level, retry and skip buttons all make the same reload call; any difference
        /// between them rests with the manager.
        /// </summary>
        public void OnClickedNextLevelButtonSuccessUI()
        {
            iGM.ReloadLevel();
        }
        public void OnClickedRetryButtonGameOverUI()
        {
            iGM.ReloadLevel();
        }
        public void OnClickedSkipButtonGameOverUI()
        {
            iGM.ReloadLevel();
        }


        // Fever
        public void OnFeverStart()
        {
            iGM.OnFeverTriggered();
        }

        public void GameHasStarted(bool b)
        {
        }

        /// <summary>
        /// Forwards only when the flag is true, so the manager's update always receives true.
        /// </summary>
        public void ONUpdate(bool gameHasStarted)
        {
            if (gameHasStarted)
                iGM.ONUpdate(gameHasStarted);
        }
        public void ONFixedUpdate(bool gameHasStarted)
        {
            if (gameHasStarted)
                iGM.ONFixedUpdate(gameHasStarted);
        }

        /// <summary>
        /// Passes the win or lose result straight to the manager.
        /// </summary>
        public void OnGameWinLose(bool isWin)
        {
            iGM.OnGameWinLose(isWin);

        }
        public void OnSkinUpdated(TalraTia.Tech.Items.Skin skin)
        {
        }
        public void OnShopOpened()
        {
        }
        public void OnShopClosed()
        {
        }
    }
}
