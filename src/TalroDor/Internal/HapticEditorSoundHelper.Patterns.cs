using System.Collections;
using UnityEngine;

namespace TalroDor.Internal
{
    /// <summary>
    /// The sound that stands for each vibration: the clip, louder for a heavier impact; success,
    /// warning and failure play it two or three times.
    /// </summary>
    public partial class HapticEditorSoundHelper
    {
        IEnumerator ieeHeavyImpact() => Pattern(1f, 1);
        IEnumerator ieeMediumImpact() => Pattern(0.6f, 1);
        IEnumerator ieeLightImpact() => Pattern(0.3f, 1);
        IEnumerator ieeSelection() => Pattern(0.15f, 1);
        IEnumerator ieeSuccess() => Pattern(0.6f, 2);
        IEnumerator ieeWarning() => Pattern(0.8f, 2);
        IEnumerator ieeFailure() => Pattern(1f, 3);

        IEnumerator Pattern(float volume, int pulses)
        {
            for (int i = 0; i < pulses; i++)
            {
                audioSource.volume = volume;
                audioSource.PlayOneShot(clip);
                yield return new WaitForSeconds(0.1f);
            }
        }
    }
}
