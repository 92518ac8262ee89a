/*
 * Checks the events that reach analytics and the A/B test values read at launch. Every test
 * records GameAnalytics.Sent.Count first and inspects only the entries added after it, since the
 * log is shared. MetaModule raises the RV and item events that the meta observers turn into custom
 * events, and Coin is the smallest concrete Item they can carry. The A/B tests seed remote values
 * or saved prefs, relaunch, and then compare ABTestHandlerSO.instance with the remote values and
 * the defaults.
 */
using System.Linq;
using CysaZo;
using GameAnalyticsSDK;
using TalraTia.Tech.Items;
using TalraTia.Tool.QuaroVik;
using TalroDor;
using TalroDor.Internal;
using TalroDor.Internal.ABTests;
using Item = TalraTia.Tech.Items.Item;
using TalroDor.Internal.Settings;
using TalroDor.Internal.SOEvent;
using UnityEngine;
using UnityEngine.Events;
using Xunit;

namespace Security.Tests
{
    public class AnalyticsABTestTests : Game
    {
        /// <summary>
        /// Skip(count) drops the entries that existed when count was taken, which leaves only the
        /// new ones, in the order they were sent.
        /// </summary>
        static string[] SentSince(int count) => GameAnalytics.Sent.Skip(count).ToArray();

        [Fact]
        public void A_level_start_and_win_and_the_app_going_to_the_background_are_sent_to_analytics()
        {
            int sent = GameAnalytics.Sent.Count;
            Click("StartButton");
            GameManager.Instance.Win();
            Engine.Run(0.1f);
            // Quitting sends the app pause, which the test expects as the very last entry after
            // the progression events.
            Engine.Quit();

            var events = SentSince(sent);
            Assert.Equal(new[] { "progression Start level_1", "progression Complete level_1 score=0" },
                events.Where(e => e.StartsWith("progression")));
            Assert.Equal("custom:app_pause", events.Last());
        }

        [Fact]
        public void A_revive_video_and_a_lost_level_are_sent_and_the_session_is_counted_once_a_launch()
        {
            Click("StartButton");
            int sent = GameAnalytics.Sent.Count;
            // Raising false ends the level as lost. A revive video is shown between the first and
            // the second loss, and the log must then hold both the video and the Fail.
            Asset<AAGameEventBool>("onGameWinLose").Raise(false);
            Engine.Run(0.1f);
            Click("ReviveButton");
            Asset<AAGameEventBool>("onGameWinLose").Raise(false);
            Engine.Run(0.1f);
            Assert.Contains("ads:rv_shown placement=continue, success=Success", SentSince(sent));
            Assert.Contains("progression Fail level_1 score=0", SentSince(sent));

            Click("RetryButton");
            // Retrying within one launch leaves the session id at 1, while Restart raises it to 2;
            // gameCount reads 1 both times.
            Assert.Equal(1, AAPlayerPrefs.SESSION_ID);
            Assert.Equal(1, AAAnalytics.instance.gameCount);
            Restart();
            Assert.Equal(2, AAPlayerPrefs.SESSION_ID);
            Assert.Equal(1, AAAnalytics.instance.gameCount);
        }

        /// <summary>A meta module that offers a rewarded video and gives items, as the RV and chest modules do.</summary>
        class MetaModule : AnalyticsMonoBehaviour, IMetaRVAnalytics, IMetaCollectorAnalytics
        {
            public event RVEvent onRVCompleted;
            public event PackEvent packCollected;
            public event ItemCollectEvent itemCollected;
            public RewardedVideoType RVType { get; set; } = RewardedVideoType.GetReward;
            public string ModuleName => "Chest";
            public string OpenningSource => "Menu";
            /// <summary>
            /// A null id, pack and item appear as empty values ("ModuleOpenId=, Pack=, Item=") in
            /// the expected event text below.
            /// </summary>
            public string ModuleOpenId => null;
            public Pack RewardPack => null;
            public Item RewardItem => null;
            public int RewardQuantity => 2;
            public void WatchRV() => onRVCompleted?.Invoke(this, true);
            /// <summary>
            /// The amount of 1 and the null pack become "ItemQuantity=1" and "Pack=" in the
            /// MetaItemCollected event.
            /// </summary>
            public void Give(Item item) => itemCollected?.Invoke(item, null, 1, ModuleName);
        }

        class Coin : Item
        {
            /// <summary>
            /// Both overrides do nothing; the test only needs a concrete Item it can name.
            /// </summary>
            public override void LoadFrom(SavedItem _savedItem) { }
            public override void Collect(int _amount) { }
        }

        [Fact]
        public void The_meta_observers_send_a_module_s_video_and_collect_while_it_is_enabled()
        {
            var module = new GameObject("Chest").AddComponent<MetaModule>();
            var coin = ScriptableObject.CreateInstance<Coin>();
            coin.itemName = "Coin";
            int sent = GameAnalytics.Sent.Count;
            module.WatchRV();
            module.Give(coin);
            Assert.Contains("custom:MetaRVMClose ModuleName=Chest, Source=Menu", SentSince(sent));
            Assert.Contains("custom:MetaRVWatched RvType=GetReward, Source=Menu, ModuleOpenId=, Pack=, Item=, ItemQuantity=2", SentSince(sent));
            Assert.Contains("custom:MetaItemCollected ItemName=Coin, Pack=, ItemQuantity=1, ModuleName=Chest", SentSince(sent));

            // Once the object is inactive, watching a video sends nothing at all.
            module.gameObject.SetActive(false);
            sent = GameAnalytics.Sent.Count;
            module.WatchRV();
            Assert.Empty(SentSince(sent));
        }

        [Fact]
        public void At_launch_the_AB_handler_writes_the_install_date_and_cohort_loads_the_flags_and_raises_its_event()
        {
            Assert.NotEmpty(PlayerPrefs.GetString(ABTestHandlerInterface.PlayerPrefFirstInstallDateTime));
            Assert.Equal(AAABTests.DEFAULT_COHORT, ABTestHandlerInterface.GetPlayerTestGroup());
            Assert.True(ABTestHandlerSO.instance.QUESTS);

            // A fresh launch is built after the current one is shut down. The listener is created
            // inactive so that its event and action can be set before it is enabled. The event is
            // raised during the run that follows, and exactly once.
            Engine.Quit();
            Engine.Reset();
            GameStart.Run();
            int raised = 0;
            var listener = new GameObject("OnABTestInitializedListener");
            listener.SetActive(false);
            var action = new UnityEvent();
            action.AddListener(() => raised++);
            Engine.SetField(listener.AddComponent<AAGameEventListener>(), "gameEvent", Asset<AAGameEvent>("OnABTestInitialized"));
            Engine.SetField(listener.GetComponent<AAGameEventListener>(), "Action", action);
            listener.SetActive(true);
            Engine.Run(0.1f);
            Assert.Equal(1, raised);
        }

        [Fact]
        public void The_install_date_and_the_cohort_are_written_once_and_kept_on_later_runs()
        {
            // Cohort "B" is saved before the relaunch. Both it and the install date must come back
            // unchanged, which shows the launch writes them only when they are missing.
            var installed = PlayerPrefs.GetString(ABTestHandlerInterface.PlayerPrefFirstInstallDateTime);
            // An A/B test put the player in cohort B.
            PlayerPrefs.SetString(ABTestHandlerInterface.PlayerPrefAbTestGroup, "B");
            Restart();
            Assert.Equal("B", ABTestHandlerInterface.GetPlayerTestGroup());
            Assert.Equal(installed, PlayerPrefs.GetString(ABTestHandlerInterface.PlayerPrefFirstInstallDateTime));
        }

        [Fact]
        public void An_AB_value_takes_its_remote_value_or_else_its_default()
        {
            DalmevanTuneServer.RemoteValues["USE_QUEST"] = "false";
            DalmevanTuneServer.RemoteValues["ABTestDaily"] = "1";
            DalmevanTuneServer.RemoteValues["UIStepsToUnlockRoomBonus"] = "6";
            // The remote values are read during this Restart and then cleared, even if it throws,
            // so no later test sees them.
            try { Restart(); }
            finally { DalmevanTuneServer.RemoteValues.Clear(); }
            var abTests = ABTestHandlerSO.instance;
            Assert.False(abTests.QUESTS);
            Assert.Equal(1, abTests.ABTestDaily.value);
            Assert.Equal(6, abTests.totalStepsToBonus.value);
            // No remote value was given for this flag, so it takes its default, true.
            Assert.True(abTests.showStorePage1);

            // The remote values are already cleared, so the refresh falls back to every default:
            // QUESTS true, ABTestDaily 0, and the store page flag from the default just set to
            // false. totalStepsToBonus only returns to 4 after the separate reset call.
            RemoteConfigDefaultValue.instance.SHOW_SHOP_PAGE_1 = false;
            abTests.RefreshAbtest();
            Assert.False(abTests.showStorePage1);
            Assert.True(abTests.QUESTS);
            Assert.Equal(0, abTests.ABTestDaily.value);
            abTests.DOResetGlobalVariableABTest();
            Assert.Equal(4, abTests.totalStepsToBonus.value);
        }
    }
}
