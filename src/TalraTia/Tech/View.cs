using System.Runtime.CompilerServices;
using UnityEngine;

namespace TalraTia.Tech
{
    /// <summary>
    /// A single screen that is shown and hidden by activating its object.
    /// </summary>
    public abstract class View<T> : SingletonMB<T> where T : MonoBehaviour
    {
        public bool IsVisible => gameObject.activeSelf;

        public virtual void Show([CallerFilePath] string callerFilePath = "")
        {
            gameObject.SetActive(true);
        }

        public virtual void Hide()
        {
            gameObject.SetActive(false);
        }
    }
}
