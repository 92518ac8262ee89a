/*
 * Its empty Start spawns nothing, so coins appear only through external Spawn calls.
 */
using UnityEngine;

namespace TalroDor.Internal
{
    public class Coin3DSpawnable : Spawnable<Coin3D>
    {
        protected override void Start()
        {
        }

        public override Coin3D Spawn(Vector3 localPosition)
        {
            return base.Spawn(localPosition);
        }
    }
}
