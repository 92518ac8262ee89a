using UnityEngine;

namespace TalraTia.Tool.QuaroVik
{
	public partial class AnalyticsBootStrapper : MonoBehaviour
	{
		/// <summary>
		/// Registers the observers and binds every observable that attached before this point.
		/// </summary>
		private void Awake()
		{
			AnalyticsFacade.FillObservers(observers);
		}
	}
}
