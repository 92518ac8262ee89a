/*
 * View base that implements IMetaScopeAnalytics on top of AnalyticsView. Show and Hide run the
 * base View logic first and then raise showStateChanged. Show also records the calling file's path
 * as OpenningSource.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using TalraTia.Tech;

namespace TalraTia.Tool.QuaroVik
{
	public abstract class MetaScopeView<S> : AnalyticsView<S>, IMetaScopeAnalytics where S : MonoBehaviour
	{
		public virtual string OpenningSource { get; set; }
		public virtual bool VisibilityState
		{
			get { return IsVisible; }
		}
		public abstract string ModuleName { get; }
		public event MetaViewShowEvent showStateChanged;

		public override void Show([CallerFilePath] string callerFilePath = "")
		{
			base.Show(callerFilePath);
			// OpenningSource is set before the event fires, so observers read the new source.
			OpenningSource = callerFilePath;
			showStateChanged?.Invoke(this);
		}

		public override void Hide()
		{
			base.Hide();
			showStateChanged?.Invoke(this);
		}
	}
}
