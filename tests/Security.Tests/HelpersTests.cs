/*
 * Exercises helper components in a booted game: the joystick and swipe control, tap to continue,
 * the spinner, the board photo, rounded-corner image modifiers and the level lists. At checks an
 * object's local position to within 1e-4. Win plays the first level through Play, Start and
 * SolveBoard. The last test builds its own level list from new prefabs, resources and a new
 * LevelManagerInterface asset, so its indexes do not depend on the game's own lists.
 */
using System.Collections.Generic;
using TalroDor.Internal;
using TalroDor.Internal.Settings;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.ProceduralImage;
using Xunit;

namespace Security.Tests
{
    public class HelpersTests : Game
    {
        static void At(string name, float x, float y)
        {
            var at = GameObject.Find(name).transform.localPosition;
            // Compares by distance so float error below 1e-4 still passes; the message names the
            // object and its position.
            Assert.True((at - new Vector3(x, y)).magnitude < 1e-4f, $"{name} at {at}");
        }

        static void Win()
        {
            Play();
            Click("StartButton");
            SolveBoard();
        }

        [Fact]
        public void The_joystick_points_where_a_drag_goes_beyond_its_dead_zone_and_a_swipe_moves_its_object_in_a_level()
        {
            // A one-unit drag moves the thumb the full distance, to (1, 0).
            Drag(0, 0, 1, 0);
            At("JoystickThumb", 1, 0);
            Drag(0, 0, 0, -2);
            At("JoystickThumb", 0, -2);
            // A 0.09 drag stays inside the dead zone, so the thumb stays at the centre.
            Host.Program.Execute("drag 0 0 0.09 0");
            At("JoystickThumb", 0, 0);
            var joystick = GameObject.Find("Joystick");
            // After the joystick is turned off and on again, a drag must still move the thumb.
            joystick.SetActive(false);
            joystick.SetActive(true);
            Drag(0, 0, 1, 0);
            At("JoystickThumb", 1, 0);

            // Before the level starts, a swipe leaves the swipe object where it is.
            Drag(0, 0, 2, 0);
            At("SwipeControl", 0, 0);
            Click("StartButton");
            Drag(0, 0, 2, 0);
            // In a started level the two swipes add up: right 2, then up 3, ends at (2, 3).
            Drag(2, 0, 2, 3);
            At("SwipeControl", 2, 3);
        }

        [Fact]
        public void A_tap_anywhere_plays_the_next_level_only_once_the_level_is_won()
        {
            Play();
            Click("StartButton");
            // A tap during play does not move on to the next level.
            Host.Program.Execute("tap 9 9");
            Assert.Equal("Level 1", Text("LevelText"));
            SolveBoard();
            Assert.Equal("Level 1", Text("LevelText"));
            Assert.Contains("[NextButton]", Engine.Screen());
            // Once the level is won, the same tap plays level 2.
            Host.Program.Execute("tap 9 9");
            Assert.Equal("Level 2", Text("LevelText"));
        }

        [Fact]
        public void The_spinner_turns_each_tick_while_a_level_is_played()
        {
            Engine.Run(1);
            Assert.Equal(0, GameObject.Find("Spinner").transform.localEulerAngles.z);
            Click("StartButton");
            Engine.Run(1);
            // After one second of play, the spinner has turned between 60 and 70 degrees.
            Assert.InRange(GameObject.Find("Spinner").transform.localEulerAngles.z, 60, 70);
        }

        [Fact]
        public void A_photo_of_the_won_board_is_shown_until_closed()
        {
            Win();
            Click("PhotoButton");
            // Takes the last five lines of the screen dump and expects them again, indented under
            // the photo image entry.
            var world = Engine.Screen().Split('\n')[^5..];
            Assert.Contains("image Photo 1080x1920\n  " + string.Join("\n  ", world), Engine.Screen());
            Click("ClosePhotoButton");
            Assert.DoesNotContain("image Photo ", Engine.Screen());
        }

        [Fact]
        public void The_modifiers_round_the_corners_of_their_images()
        {
            var square = new Rect(0, 0, 100, 100);
            var uniform = GameObject.Find("PhotoPlayer").GetComponentInChildren<ProceduralImageModifier>(true);
            // A 100 by 100 rect gives 10 on each corner with the settings found in the scene.
            Assert.Equal(new Vector4(10, 10, 10, 10), uniform.CalculateRadius(square));
            ((UniformModifier) uniform).Radius = 3;
            // With Radius 3, a 100 by 50 rect gives 50 on each corner.
            Assert.Equal(new Vector4(50, 50, 50, 50), uniform.CalculateRadius(new Rect(0, 0, 100, 50)));

            var edge = Object.FindObjectOfType<OnlyOneEdgeModifier>();
            // With the starting side, the first and last components are 20 and the others 1; each
            // other side moves the 20s to another pair.
            Assert.Equal(new Vector4(20, 1, 1, 20), edge.CalculateRadius(square));
            edge.Side = OnlyOneEdgeModifier.ProceduralImageEdge.Bottom;
            Assert.Equal(new Vector4(1, 20, 20, 1), edge.CalculateRadius(square));
            edge.Side = OnlyOneEdgeModifier.ProceduralImageEdge.Left;
            Assert.Equal(new Vector4(20, 20, 1, 1), edge.CalculateRadius(square));
            edge.Side = OnlyOneEdgeModifier.ProceduralImageEdge.Right;
            Assert.Equal(new Vector4(1, 1, 20, 20), edge.CalculateRadius(square));
        }

        [Fact]
        public void The_level_lists_hold_their_levels_then_repeat_them_tutorial_levels_come_last_and_a_list_with_none_builds_nothing()
        {
            var level = LevelManagerInterface.instance.GetLevel(0, "Levels");
            // Index 0 of the game's own Levels list has the LevelManager instance itself as its
            // levelDatas.
            Assert.Same(TalroDor.LevelManager.instance, level.levelDatas);

            // One tutorial path T; the loop below adds the ten level paths L0 to L9.
            var list = new LevelList { _name = "List", _tutoLevelsPath = new List<string> { "T" }, _levelsPath = new List<string>(), _bonusLevelsPath = new List<string>() };
            foreach (var path in new[] { "T", "L0", "L1", "L2", "L3", "L4", "L5", "L6", "L7", "L8", "L9" })
            {
                var container = ScriptableObject.CreateInstance<UILevelDataSO>();
                // Each path gets a prefab with a LevelInterface, held in a container stored as a
                // resource under that path.
                container.levelPrefab = Engine.NewPrefab(path).AddComponent<LevelInterface>();
                Engine.AddResource(path, container);
                if (path != "T") list._levelsPath.Add(path);
            }
            var tuto = ScriptableObject.CreateInstance<GlobalBool>();
            // A new manager whose fields are set through Engine.SetField: the one list above and
            // new flag assets for the tutorial and bonus levels.
            var levels = Engine.NewAsset<LevelManagerInterface>(l =>
            {
                Engine.SetField(l, "_levelLists", new List<LevelList> { list });
                Engine.SetField(l, "TUTO_LEVEL", tuto);
                Engine.SetField(l, "BONUS_LEVEL", ScriptableObject.CreateInstance<GlobalBool>());
            });
            string Name(int i) => levels.GetLevel(i, "List").name;

            // With the tutorial flag false, index 8 gives L9, and indexes 9 and 19 both give L0,
            // so the ten levels repeat every ten indexes.
            Assert.Equal(new[] { "L9(Clone)", "L0(Clone)", "L0(Clone)" }, new[] { Name(8), Name(9), Name(19) });
            tuto.value = true;
            // With the flag true, L0 is at 0 and L9 at 9, and the tutorial level T comes last, at
            // 10.
            Assert.Equal(new[] { "L0(Clone)", "L9(Clone)", "T(Clone)" }, new[] { Name(0), Name(9), Name(10) });

            tuto.value = false;
            // A list with a tutorial but no regular levels builds nothing, so index 8 still gives
            // L9 from the list above.
            levels.BuildLevels(new LevelList { _name = "TutoOnly", _tutoLevelsPath = new List<string> { "T" }, _levelsPath = new List<string>(), _bonusLevelsPath = new List<string>() });
            Assert.Equal("L9(Clone)", Name(8));
        }
    }
}
