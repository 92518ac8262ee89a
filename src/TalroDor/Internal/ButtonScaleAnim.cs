using UnityEngine;

namespace TalroDor.Internal
{
    public class ButtonScaleAnim : AAMonoBehaviour
    {
        /// <summary>
        /// Stays true until the first OnEnable, then false for the rest of the object's life.
        /// </summary>
        bool isFirstEnabled = true;
        [SerializeField] float scaleTo = .85f;
        
        void Awake()
        {
            Init();
        }
        void Init()
        {
        }
        
        void OnEnable()
        {
            if (isFirstEnabled) isFirstEnabled = false;
        }
        
        void OnDisable()
        {
        }
    }
}
