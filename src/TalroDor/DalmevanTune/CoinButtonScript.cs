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
        }
    }
}
