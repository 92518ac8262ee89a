// Stand-in for Unity's Animator (the component that plays an animation controller, at a speed
// multiplier) and the legacy Animation component with its AnimationClip. Nothing is animated
// here; the code turns their objects on and off and sets what they would play (the parameters
// an animator is given are not kept).
namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public float speed = 1f;

        public static int StringToHash(string name) => name.GetHashCode();
        public void SetTrigger(int id) { }
        public void SetBool(string name, bool value) { }
    }

    public class AnimationClip : Object { }

    public class Animation : Behaviour
    {
        public AnimationClip clip;
    }
}
