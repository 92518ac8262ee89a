using System;
using TalroDor.Internal.Settings;
using TalroDor.Internal.Settings.UI;

namespace TalroDor.Internal
{
    /// <summary>
    /// The root settings asset: the game's settings assets and its debug options.
    /// </summary>
    public class TalroDorSettings : SOSingleton<TalroDorSettings>
    {
        public MenuManagerSettings menuManagerSettings;
        public IColorManager colorManager;
        public CurrentLevel currentLevel;
        public DebugOptions debug = new DebugOptions();

        [Serializable]
        public class DebugOptions
        {
            /// <summary>
            /// Extra Debug.Log traces.
            /// </summary>
            public bool logs;

            public bool isInUnityEditor;
        }
    }
}
