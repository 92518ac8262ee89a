using System;
using UnityEngine;

namespace TalroDor.Internal.UI
{
    /// <summary>
    /// Holds the scene's panels, so that a panel can reach the others. The instance is set in
    /// Awake.
    /// </summary>
    public class PanelManager : MonoBehaviour
    {
        public static PanelManager instance;

        public UISettings uiSettings;

        [Serializable]
        public class UISettings
        {
            public UIPanelInterface inGame;
            public UIPanelLevelEndInterface gameOverWithVideo;
            public UIPanelLevelEndInterface gameOverWithoutVideo;
        }

        private void Awake()
        {
            instance = this;
        }
    }
}
