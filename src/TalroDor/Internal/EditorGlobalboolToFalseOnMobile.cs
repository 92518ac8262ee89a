/*
 * Deactivates its GameObject on Awake in every player build outside the Unity editor.
 */
using UnityEngine;

namespace TalroDor.Internal
{
    public class EditorGlobalboolToFalseOnMobile : MonoBehaviour
    {
        private void Awake()
        {
            if(!Application.isEditor)
                gameObject.SetActive(false);
        }
    }
}
