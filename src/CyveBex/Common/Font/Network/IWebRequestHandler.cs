using UnityEngine.Networking;

namespace CyveBex.Common.Font.Network
{
    /// <summary>
    /// Callback handler for web request
    /// </summary>
    public interface IWebRequestHandler
    {
        void OnSuccess(UnityWebRequest webRequest);
        /// <summary>
        /// Read the failure details from webRequest.error or webRequest.result.
        /// </summary>
        void OnError(UnityWebRequest webRequest);
    }
}
