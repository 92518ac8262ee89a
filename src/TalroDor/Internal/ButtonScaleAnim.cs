/*
 * Makes its object pulse in scale while enabled, looping between unit scale and scaleTo, and stops
 * and resets it when disabled.
 */
using DG.Tweening;
using UnityEngine;

namespace TalroDor.Internal
{
    public class ButtonScaleAnim : AAMonoBehaviour
    {
        bool isFirstEnabled = true;
        [SerializeField] float scaleTo = .85f;
        
        void Awake()
        {
            Init();
        }
        void Init()
        {
            transform.localScale = Vector3.one;
        }
        
        /// <summary>
        /// While shown, the button beats: down to scaleTo and back, every second.
        /// </summary>
        void OnEnable()
        {
            if (isFirstEnabled) isFirstEnabled = false;
            // The loop never ends by itself, so OnDisable must kill it; each enable starts a fresh
            // one.
            transform.DOScale(scaleTo, 0.5f).SetLoops(-1, LoopType.Yoyo);
        }
        
        void OnDisable()
        {
            // Killing first stops a running tween from overwriting the reset scale.
            transform.DOKill();
            Init();
        }
    }
}
