/*
 * Drives a chest's animator. After a start delay, it fires the giggle trigger every
 * timeBetweenLoop seconds until Clean, and Open fires the open trigger.
 */
using System.Threading.Tasks;
using UnityEngine;

namespace TalraTia.Tech.ChestRoom
{
    public class ChestVisual : MonoBehaviour
    {
        public Animator animator;
        public float timeBetweenLoop;
        private const string open = "Open";
        private const string giggle = "Giggle";
        private bool isAlive = true;

        public void SetUp(float _delay)
        {
            IdleLoop(_delay);
        }

        private async void IdleLoop(float _delay)
        {
            await Task.Delay((int)(_delay * 1000));

            // The flag is read after each wait, so no giggle fires once Clean has run. The task
            // still lasts until its current wait ends.
            while (isAlive)
            {
                animator.SetTrigger(giggle);
                await Task.Delay((int)(timeBetweenLoop * 1000));
            }
        }

        public void Open()
        {
            animator.SetTrigger(open);
        }

        public void Clean()
        {
            isAlive = false;
        }
    }
}
