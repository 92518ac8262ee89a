/*
 * MonoBehaviour base with empty virtual update and enable/disable hooks that subclasses override.
 */
using UnityEngine;

namespace TalroDor.FillShikaku
{
    public class BehaviourHelper : MonoBehaviour
    {
        public virtual void DO_Update() { }

        public virtual void OnEnable()
        {

        }
        public virtual void OnDisable()
        {

        }
    }
}
