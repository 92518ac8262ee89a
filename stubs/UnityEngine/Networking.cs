// Stand-in for UnityEngine.Networking: UnityWebRequest, the web request handed to the game's
// request handlers. There is no network here, so no request is ever made.
namespace UnityEngine.Networking
{
    public class UnityWebRequest
    {
    }
}
