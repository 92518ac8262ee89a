/*
 * Declares the show-state delegate and a singleton base that implements IMetaScopeAnalytics.
 * OnShow records the caller's file path as OpenningSource and raises showStateChanged. OnHide
 * raises the same event without changing the source.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using TalraTia.Tech;

namespace TalraTia.Tool.QuaroVik
{
    public delegate void MetaViewShowEvent(IMetaScopeAnalytics _metaView);
    public abstract class MetaScopeSingletonMB<S> : AnalyticsSingletonMB<S>, IMetaScopeAnalytics where S : MonoBehaviour
    {
        public virtual string OpenningSource { get; set; }
        public abstract bool VisibilityState { get; }
        public abstract string ModuleName { get; }
        public event MetaViewShowEvent showStateChanged;

        /// <summary>
        /// Callers normally leave out the argument, and the compiler then supplies the source path
        /// of the calling file.
        /// </summary>
        public virtual void OnShow([CallerFilePath] string callerFilePath = "")
        {
            OpenningSource = callerFilePath;
            showStateChanged?.Invoke(this);
        }

        public virtual void OnHide()
        {
            showStateChanged?.Invoke(this);
        }
    }
}
