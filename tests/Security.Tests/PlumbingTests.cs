/*
 * Checks the game's low-level wiring: ScriptableObject events and their listener components, the
 * per-frame tick events, error handling between scripted commands, and global values that are
 * saved and read back. Listen builds each listener on an inactive object, sets its private fields
 * through Engine.SetField and only then activates it. The persistence tests write values, call
 * Restart, then create fresh instances and read the values back from them.
 */
using System.Collections.Generic;
using System.Linq;
using TalroDor.Internal;
using TalroDor.Internal.Settings;
using TalroDor.Internal.SOEvent;
using UnityEngine;
using UnityEngine.Events;
using Xunit;

namespace Security.Tests
{
    public class PlumbingTests : Game
    {
        /// <summary>A listener component wired as the Inspector would, enabled once wired.</summary>
        static L Listen<L, E>(E gameEvent, UnityEventBase action, string name) where L : IAAGameEventListener
        {
            // The object stays inactive while it is wired, so the listener is not enabled before
            // gameEvent and Action are set; SetActive(true) then enables it with both fields in
            // place.
            var go = new GameObject(name);
            go.SetActive(false);
            var listener = go.AddComponent<L>();
            Engine.SetField(listener, "gameEvent", gameEvent);
            Engine.SetField(listener, "Action", action);
            go.SetActive(true);
            return listener;
        }

        [Fact]
        public void An_event_reaches_its_enabled_listeners_in_the_order_they_registered()
        {
            var gameEvent = ScriptableObject.CreateInstance<AAGameEventInt>();
            var calls = new List<string>();
            var listeners = new[] { "a", "b", "c" }.Select(name =>
            {
                var action = new UnityEventInt();
                action.AddListener(j => calls.Add(name + j));
                return Listen<AAGameEventListenerInt, AAGameEventInt>(gameEvent, action, name);
            }).ToList();

            gameEvent.Raise(1);
            Assert.Equal(new[] { "a1", "b1", "c1" }, calls);

            calls.Clear();
            // A disabled listener is skipped, so b gets no call for the value 2.
            listeners[1].enabled = false;
            gameEvent.Raise(2);
            Assert.Equal(new[] { "a2", "c2" }, calls);

            calls.Clear();
            // Re-enabling b places it after c, so the order becomes c then b; a is destroyed, and
            // the Frame call lets Unity's end-of-frame destroy take effect before the raise.
            listeners[1].enabled = true;
            Object.Destroy(listeners[0].gameObject);
            Engine.Frame();
            gameEvent.Raise(3);
            Assert.Equal(new[] { "c3", "b3" }, calls);
        }

        [Fact]
        public void The_frame_ticks_reach_their_listeners_with_the_game_started_flag()
        {
            var flags = new List<bool>();
            var onBool = new UnityEventBool();
            onBool.AddListener(flags.Add);
            Listen<AAGameEventListenerBool, AAGameEventBool>(Asset<AAGameEventBool>("OnUpdateBool"), onBool, "flags");
            int updates = 0;
            var onUpdate = new UnityEvent();
            onUpdate.AddListener(() => updates++);
            Listen<AAGameEventListener, AAGameEvent>(Asset<AAGameEvent>("OnUpdate"), onUpdate, "updates");

            // While gameIsStarted is false, each of three frames sends false on OnUpdateBool and
            // OnUpdate is not raised at all.
            Engine.Run(3 * Engine.FrameTime);
            Assert.Equal(new[] { false, false, false }, flags);
            Assert.Equal(0, updates);

            // Once the flag is true, the next two frames append true twice and raise OnUpdate
            // twice, so each tick reports the flag as it stands at that frame.
            Asset<GlobalBool>("gameIsStarted").Set(true);
            Engine.Run(2 * Engine.FrameTime);
            Assert.Equal(new[] { false, false, false, true, true }, flags);
            Assert.Equal(2, updates);
        }

        [Fact]
        public void An_exception_in_a_handler_is_logged_and_the_next_command_runs()
        {
            Click("PlayButton");
            Click("HomeButton");
            Assert.True(Host.Program.Execute("type PlayerNameInput Early Bird"));
            Assert.True(Host.Program.Execute("click DailyTab"));
            // One of the handlers run by these commands throws; the tab is still toggled on, and
            // exactly one logged error starts with NullReferenceException.
            Engine.Run(0.3f);
            Assert.Contains("toggle DailyTab on", Engine.Screen());
            Assert.StartsWith("System.NullReferenceException", Assert.Single(Engine.Errors));
            Engine.Errors.Clear();
        }

        [Fact]
        public void Global_values_are_set_and_persisted_values_come_back_after_a_restart()
        {
            var all = ScriptableObject.CreateInstance<GlobalBool>();
            // With useList set, Set(true) writes the value to the object itself and to each
            // GlobalBool in its list.
            all.useList = true;
            all.list = new List<GlobalBool> { ScriptableObject.CreateInstance<GlobalBool>() };
            all.Set(true);
            Assert.True(all.value && all.list[0].value);

            var sound = ScriptableObject.CreateInstance<GlobalPlayerPrefsBool>();
            sound.name = "Sound";
            sound.value = true;
            // Get returns 0 at the start; after SetLevel(3) and a restart it returns 2, one less
            // than the number given to SetLevel.
            Assert.Equal(1, CurrentLevel.Get() + 1);
            TalroDor.GameManager.Instance.LevelManager.SetLevel(3);

            Restart();
            // A new instance with the same name reads true, so the value was kept by name across
            // the restart.
            var soundAgain = ScriptableObject.CreateInstance<GlobalPlayerPrefsBool>();
            soundAgain.name = "Sound";
            Assert.True(soundAgain.value);
            Assert.Equal(2, CurrentLevel.Get());
        }

        [Fact]
        public void A_score_is_kept_across_a_restart()
        {
            ScriptableObject.CreateInstance<Score>();
            Score.score = 40;
            ScriptableObject.CreateInstance<CumulatedScore>();
            // The cumulated total is 40 + 2 = 42, while Score keeps the last value set, 40.
            CumulatedScore.Add(40);
            CumulatedScore.Add(2);

            Restart();
            ScriptableObject.CreateInstance<Score>();
            ScriptableObject.CreateInstance<CumulatedScore>();
            Assert.Equal(40, Score.Get());
            Assert.Equal(42, CumulatedScore.Get());
        }
    }
}
