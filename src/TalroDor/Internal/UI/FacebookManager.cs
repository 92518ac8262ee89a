using UnityEngine;

namespace TalroDor.Internal.UI
{
    /// <summary>
    /// Publishing a level on Facebook for a reward, offered on the level-end panels. The instance
    /// is the one in the scene, set in Awake; a scene without one offers nothing.
    /// </summary>
    public class FacebookManager : MonoBehaviour
    {
        public static FacebookManager instance;
        public static bool hasInstance => instance != null;

        public GlobalBool rewardForPublishing;
        public Behaviour LayoutForChoice;

        private void Awake()
        {
            instance = this;
        }
    }
}
