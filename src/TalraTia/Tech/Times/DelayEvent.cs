/*
 * Invokes an inspector-set UnityEvent once a Delay countdown ends, after the base end handling.
 */
using UnityEngine.Events;

namespace TalraTia.Tech.Times
{
  public class DelayEvent : Delay
  {
    public UnityEvent unityEvent = new UnityEvent();

    protected override void EndOfCountdown(Timer _timer)
    {
      base.EndOfCountdown(_timer);
      this.unityEvent.Invoke();
    }
  }
}
