/*
 * Callback contract that receives a finished UnityWebRequest on success or on error.
 */
using UnityEngine.Networking;

namespace Dalmevan.Store {
	public interface IWebRequestHandler {
		void OnSuccess(UnityWebRequest webRequest);
		void OnError(UnityWebRequest webRequest);
	}
}
