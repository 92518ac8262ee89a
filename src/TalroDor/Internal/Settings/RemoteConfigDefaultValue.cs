using UnityEngine;

namespace TalroDor.Internal.Settings
{
	/// <summary>
	/// Created from the asset menu; INIT does nothing, so loading needs no setup.
	/// </summary>
	[CreateAssetMenu(fileName = "_____________RemoteConfigDefaultValue", menuName = "AA/Remote Config Default Value")]
	public class RemoteConfigDefaultValue : SOSingleton<RemoteConfigDefaultValue>
	{
		public override void INIT () { }
	}	
}
