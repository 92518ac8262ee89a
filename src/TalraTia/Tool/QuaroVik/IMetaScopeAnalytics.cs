/*
 * Contract for meta modules whose shows and hides are reported. A single showStateChanged event
 * fires for both changes, and VisibilityState tells which one happened.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

namespace TalraTia.Tool.QuaroVik
{
    public interface IMetaScopeAnalytics : IAnalyticsObservable
    {
        string OpenningSource { get; set; }
        bool VisibilityState { get; }
        string ModuleName { get; }
        event MetaViewShowEvent showStateChanged;
    }
}
