/*
 * Holds a serialized total-lose-count setting and does no setup when the asset is enabled.
 */
using Sirenix.OdinInspector;
using UnityEngine;

namespace TalroDor.Internal.Settings.Editor
{
	public class AnalyticsEventValidator : SOSingleton<AnalyticsEventValidator>
	{
		[SerializeField] GlobalPlayerPrefsInt totalLoseCount;
		public override void INIT()
		{
			
		}
	}
}
