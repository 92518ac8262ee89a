// Stand-in for the Beautify post-processing package: the camera effect component. Nothing is
// rendered.
namespace BeautifyEffect
{
    public class Beautify : UnityEngine.MonoBehaviour { }
}
