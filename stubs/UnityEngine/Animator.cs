// Stand-in for Unity's Animator (the component that plays an animation controller, at a speed
// multiplier) and the legacy Animation component with its AnimationClip. Nothing is animated
// here; the code turns their objects on and off and sets what they would play (the parameters
// an animator is given are not kept). A clip the start gives a parameter (Engine.AddClip) plays
// when the parameter is set, and unless its object is turned off meanwhile, its animation event
// at its end calls the method so named on the object's scripts.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public float speed = 1f;
        internal readonly Dictionary<string, (float length, string method)> clips = new Dictionary<string, (float, string)>();

        public static int StringToHash(string name) => name.GetHashCode();
        public void SetTrigger(int id) { }
        public void SetTrigger(string name) => Play(name);
        public void SetBool(string name, bool value) => Play(name);

        /// <summary>
        /// The clip plays while the object stays active; then its event is sent.
        /// </summary>
        void Play(string name)
        {
            if (isActiveAndEnabled && clips.TryGetValue(name, out var clip) && GetComponent<MonoBehaviour>() is MonoBehaviour script)
                script.StartCoroutine(AnimationEvent(clip.length, clip.method));
        }

        System.Collections.IEnumerator AnimationEvent(float length, string method)
        {
            yield return new WaitForSeconds(length);
            gameObject.SendMessage(method);
        }
    }

    public class AnimationClip : Object { }

    public class Animation : Behaviour
    {
        public AnimationClip clip;
    }

    public static partial class Engine
    {
        /// <summary>The clip that setting the parameter plays: after its length, its event calls the method.</summary>
        public static void AddClip(Animator animator, string parameter, float length, string method) => animator.clips[parameter] = (length, method);
    }
}
