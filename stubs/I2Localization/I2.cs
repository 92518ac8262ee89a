// Stand-in for I2 Localization (I2.Loc): the terms are read from the text asset "I2Languages" in
// Resources, a tab-separated table whose first row is "Key" and then one language a column, and
// whose other rows are a term and its texts. A term that isn't there, or has no text in the
// current language, gives null.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace I2.Loc
{
    public static class LocalizationManager
    {
        public static string CurrentLanguage = "English";

        static TextAsset source;
        static string[] languages = new string[0];
        static readonly Dictionary<string, string[]> terms = new Dictionary<string, string[]>();

        public static string GetTranslation(string Term)
        {
            Read(Resources.Load<TextAsset>("I2Languages"));
            int column = Array.IndexOf(languages, CurrentLanguage);
            if (column < 1 || Term == null || !terms.TryGetValue(Term, out var row) || column >= row.Length)
                return null;
            return row[column].Length > 0 ? row[column] : null;
        }

        static void Read(TextAsset asset)
        {
            if (ReferenceEquals(asset, source)) return;
            source = asset;
            terms.Clear();
            var rows = (asset?.text ?? "").Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l.Length > 0).ToList();
            languages = rows.Count > 0 ? rows[0].Split('\t') : new string[0];
            foreach (var row in rows.Skip(1))
            {
                var cells = row.Split('\t');
                terms[cells[0]] = cells;
            }
        }
    }

    public class Localize : MonoBehaviour
    {
        public enum TermModification { DontModify, ToUpper, ToLower, ToUpperFirst, ToTitle }

        public string Term;
        public TermModification PrimaryTermModifier = TermModification.DontModify;
    }
}
