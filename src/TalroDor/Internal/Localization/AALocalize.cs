/*
 * Replaces a TextMeshPro label's text with the translated term of the Localize component on the
 * same object, cased by that component's primary term modifier.
 */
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
            var l = GetComponent<Localize>();
            // The Localize component's modifier overrides the ToUpper default set in the
            // inspector.
            termModification = l.PrimaryTermModifier;
            // Without a text for the term in the current language, the text stays as it is.
            var translation = AALocalizationManager.Translate(l.Term);
            if (translation != null)
                text.text = Modify(translation);
        }

        string Modify(string s)
        {
            switch (termModification)
            {
                case Localize.TermModification.ToUpper:
                    return s.ToUpperInvariant();
                case Localize.TermModification.ToLower:
                    return s.ToLowerInvariant();
                case Localize.TermModification.ToUpperFirst:
                    // Only the first character changes: "hello world" gives "Hello world"; an
                    // empty string is returned as is.
                    return s.Length == 0 ? s : char.ToUpperInvariant(s[0]) + s.Substring(1);
                case Localize.TermModification.ToTitle:
                    // ToTitleCase leaves all-uppercase words unchanged, so "HELLO there" gives
                    // "HELLO There".
                    return System.Globalization.CultureInfo.InvariantCulture.TextInfo.ToTitleCase(s);
                default:
                    return s;
            }
        }
    }
}
