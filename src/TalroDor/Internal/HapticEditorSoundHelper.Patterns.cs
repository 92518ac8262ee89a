using System.Collections;

namespace TalroDor.Internal
{
    /// <summary>The coroutines the static calls start; empty, as nothing places this helper.</summary>
    public partial class HapticEditorSoundHelper
    {
        IEnumerator ieeHeavyImpact() { yield break; }
        IEnumerator ieeMediumImpact() { yield break; }
        IEnumerator ieeLightImpact() { yield break; }
        IEnumerator ieeSelection() { yield break; }
        IEnumerator ieeSuccess() { yield break; }
        IEnumerator ieeWarning() { yield break; }
        IEnumerator ieeFailure() { yield break; }
    }
}
