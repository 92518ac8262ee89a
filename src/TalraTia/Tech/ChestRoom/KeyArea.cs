/*
 * Shows the room's keys as copies of a template and spends them. UseAKey turns off the first
 * enabled key, and IsAKeyAvailable looks for one still showing as off.
 */
using System.Collections.Generic;
using UnityEngine;

namespace TalraTia.Tech.ChestRoom
{
    public class KeyArea : MonoBehaviour
    {
        public KeyVisual keyPrefab;
        private List<KeyVisual> keys = new List<KeyVisual> ();

        public void SetKeys(int _numberOfKey)
        {
            for (int i = 0; i < _numberOfKey; i++)
            {
                // Copies go under the template's own parent, beside it, and the template itself is
                // never added to the list.
                KeyVisual _key = Instantiate(keyPrefab,keyPrefab.transform.parent);
                _key.gameObject.SetActive(true);
                keys.Add(_key);
            }
        }

        public bool UseAKey()
        {
            // Keys are spent in list order. Returns false when no key both shows the enabled
            // sprite and is flagged enabled.
            foreach (KeyVisual _key in keys)
            {
                if(_key.CanBeDisable())
                {
                    _key.Disable();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Removes the keys shown.
        /// </summary>
        public void Clean()
        {
            keys.ForEach(_key => Destroy(_key.gameObject));
            keys.Clear();
        }
        
        /// <summary>
        /// Here "available" means a key showing the disabled sprite, which Enable could turn on.
        /// </summary>
        public bool IsAKeyAvailable()
        {
            foreach (KeyVisual _key in keys)
            {
                if(_key.CanBeEnable())
                {
                    return true;
                }            
            }
            return false;
        }
    }
}
