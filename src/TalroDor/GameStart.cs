using TalroDor.FillShikaku;
using TalroDor.Internal;
using TalroDor.Internal.Settings;
using TalroDor.Internal.SOEvent;
using TMPro;
using UnityEngine;

namespace TalroDor
{
    /// <summary>
    /// The start: what Unity's scenes and assets would hold. It creates the assets, registers the
    /// builders of the build scenes (0: loading, 1: game) and loads scene 0.
    /// </summary>
    public static class GameStart
    {
        static AAGameEvent _onUpdate, _onFixedUpdate;
        static AAGameEventBool _onUpdateBool, _onFixedUpdateBool, _onLateUpdate;
        static GlobalBool _gameIsStarted;
        static LevelManager _levelManager;
        static ColorManager _colorManager;
        static GameObject _cellPrefab;

        public static void Run()
        {
            var currentLevel = ScriptableObject.CreateInstance<CurrentLevel>();
            Engine.SetField(currentLevel, "m_currentLevel", Asset<GlobalPlayerPrefsInt>("m_currentLevel"));
            Engine.SetField(currentLevel, "levelProgression", Asset<GlobalPlayerPrefsInt>("levelProgression"));
            _onUpdate = Asset<AAGameEvent>("OnUpdate");
            _onFixedUpdate = Asset<AAGameEvent>("OnFixedUpdate");
            _onUpdateBool = Asset<AAGameEventBool>("OnUpdateBool");
            _onFixedUpdateBool = Asset<AAGameEventBool>("OnFixedUpdateBool");
            _onLateUpdate = Asset<AAGameEventBool>("OnLateUpdateManager");
            _gameIsStarted = Asset<GlobalBool>("gameIsStarted");
            _levelManager = ScriptableObject.CreateInstance<LevelManager>();
            _colorManager = ScriptableObject.CreateInstance<ColorManager>();
            _colorManager.colorLevelDictionary = new ColorLevelDictionary
            {
                [1] = new LevelColors
                {
                    boxSelected = Color.yellow,
                    linkBox = new Color(0f, 1f, 1f),
                    numberBox = Color.white,
                    white = Color.white,
                    red = Color.red,
                    boxBlock = Color.gray,
                },
            };
            _cellPrefab = CellPrefab();

            Engine.AddScene("Loading", () => new GameObject("LoadNextScene").AddComponent<LoadNextScene>());
            Engine.AddScene("Game", BuildGame);
            Engine.Boot();
        }

        static T Asset<T>(string name) where T : ScriptableObject
        {
            var asset = ScriptableObject.CreateInstance<T>();
            asset.name = name;
            return asset;
        }

        static GameObject CellPrefab()
        {
            var prefab = Engine.NewPrefab("Cell");
            var cell = prefab.AddComponent<Cell>();
            cell.cellRenderer = prefab.AddComponent<SpriteRenderer>();
            cell.selectSprite = new Sprite { name = "box" };
            cell.selectSpriteBlack = new Sprite { name = "box_black" };
            cell.cellRenderer.sprite = cell.selectSprite;
            prefab.AddComponent<BoxCollider2D>();
            var number = Engine.NewPrefab("Number");
            number.transform.SetParent(prefab.transform);
            cell.text = number.AddComponent<TextMeshPro>();
            return prefab;
        }

        static void BuildGame()
        {
            var camera = new GameObject("Main Camera") { tag = "MainCamera" };
            camera.AddComponent<Camera>();

            var ticks = new GameObject("FrameTicks");
            var update = ticks.AddComponent<UpdateManager>();
            Engine.SetField(update, "OnUpdate", _onUpdate);
            Engine.SetField(update, "OnUpdateBool", _onUpdateBool);
            Engine.SetField(update, "gameIsStarted", _gameIsStarted);
            var fixedUpdate = ticks.AddComponent<FixedUpdateManager>();
            Engine.SetField(fixedUpdate, "OnFixedUpdate", _onFixedUpdate);
            Engine.SetField(fixedUpdate, "OnFixedUpdateBool", _onFixedUpdateBool);
            Engine.SetField(fixedUpdate, "gameIsStarted", _gameIsStarted);
            var lateUpdate = ticks.AddComponent<LateUpdateManager>();
            Engine.SetField(lateUpdate, "OnLateUpdateManager", _onLateUpdate);
            Engine.SetField(lateUpdate, "gameIsStarted", _gameIsStarted);

            var page = new GameObject("GamePage", typeof(RectTransform)).AddComponent<GameUI>();
            page.rectTransform = (RectTransform) page.transform;
            page.cellsContainer = new GameObject("Cells");

            var gameManager = new GameObject("GameManager").AddComponent<GameManager>();
            gameManager.LevelManager = _levelManager;
            gameManager.colorManager = _colorManager;
            gameManager.currentPage = page;

            var board = new GameObject("Board").AddComponent<Board>();
            board.levelText = Text(page, "LevelText");
            board.selectionText = Text(page, "SelectionText");
            board.cellPrefab = _cellPrefab;
            board.width = 4;
            board.height = 4;
            board.spacing = 0.1f;
        }

        static TextMeshProUGUI Text(Page page, string name)
        {
            var text = new GameObject(name, typeof(RectTransform)).AddComponent<TextMeshProUGUI>();
            text.transform.SetParent(page.transform, false);
            return text;
        }
    }
}
