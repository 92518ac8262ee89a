// Stand-in for Unity's Animator: the component that plays an animation controller. Nothing is
// animated here; the code turns its object on and off.
namespace UnityEngine
{
    public class Animator : Behaviour { }
}
