using TalroDor.Internal;
using TalroDor.Internal.ScriptableObject;
using TalroDor.Internal.SOEvent;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace TalroDor.Internal.UI
{
    public class UIPanelInterface : AAMonoBehaviour
    {
        /// <summary>
        /// Container this panel belongs to, set in the Inspector.
        /// </summary>
        public UIPanelContainer container;

        [SerializeField] internal GlobalBool IS_LEVEL_BONUS { get; }

    }
}
