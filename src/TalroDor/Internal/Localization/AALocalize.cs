using UnityEngine;
using TMPro;
using I2.Loc;

namespace TalroDor.Internal.Localization
{
    public class AALocalize : MonoBehaviour
    {
        public TMP_Text text;
        public Localize.TermModification termModification = Localize.TermModification.ToUpper;

        void Start()
        {
            // Needs a Localize component on the same GameObject, or Start throws; its modifier
            // overwrites the ToUpper default.
            var l = GetComponent<Localize>();
            termModification = l.PrimaryTermModifier;
        }
    }
}
