using TalroDor.Internal.Settings.UI;
using UnityEngine;

namespace TalroDor.DalmevanTune
{
    public class CoinButtonScript : MonoBehaviour
    {
        private bool _activated;

        public float yShift;

        /// <summary>
        /// Unity sends this only when a collider hits this object and at least one side has a
        /// Rigidbody.
        /// </summary>
        private void OnCollisionEnter(Collision collision)
        {
            // The first hit presses the button: it sinks by yShift and pays its coin.
            if (_activated)
                return;
            _activated = true;
            transform.localPosition += Vector3.down * yShift;
            RewardManagerSettings.instance.currency.ForceAdd(1);
        }
    }
}
