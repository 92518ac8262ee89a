/*
 * Keeps a static registry that links analytics observers to observable components. Observables
 * that attach before FillObservers runs wait in earlyBindings and are bound once the observer list
 * arrives. Later attachments bind at once to every observer whose IsCandidate accepts them, and
 * detaching unbinds the same matching observers.
 */
using System.Collections.Generic;
using System.Linq;

namespace TalraTia.Tool.QuaroVik
{
	public static class AnalyticsFacade
	{
		public static List<AnalyticsObserver> observers = new List<AnalyticsObserver>();
		private static bool IsInitialized = false;
		static List<IAnalyticsObservable> earlyBindings = new List<IAnalyticsObservable>();


		public static void FillObservers(List<AnalyticsObserver> observerList)
		{
			observers.AddRange(observerList);
			IsInitialized = true;

			// IsInitialized is already true here, so each queued observable takes the binding
			// branch instead of being queued again.
			foreach (var earlyBinding in earlyBindings)
			{
				AttachObservable(earlyBinding);
			}

			earlyBindings.Clear();
		}

		public static void AttachObservable(IAnalyticsObservable observable)
		{
			if (!IsInitialized)
			{
				earlyBindings.Add(observable);
			}
			else
			{
				foreach (var observer in observers)
				{
					if (observer.IsCandidate(observable))
					{
						observer.Bind(observable);
						observer.Unbind(observable);
						observer.Bind(observable);
					}
				}
			}
		}

		public static void DettachObservable(IAnalyticsObservable observable)
		{
			var observersInScope = observers.Where(x => x.IsCandidate(observable));

			foreach (var observer in observersInScope)
			{
				observer.Unbind(observable);
			}
		}
	}
}
