/*
 * Called from an animation, ReadyToHide stops the idle loop of the ChestVisual on the same object.
 */
namespace TalraTia.Tech.ChestRoom
{
    public class ChestAnimationTrigger : UnityEngine.MonoBehaviour
    {
        public void ReadyToHide()
        {
            ChestVisual _chest = gameObject.GetComponent<ChestVisual>();
            _chest.Clean();
        }
    }
}
