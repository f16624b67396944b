// Part of the stand-ins in stubs/: the plain-text search that the browser stand-in (mshtml
// IHTMLTxtRange.findText) and the editor stand-in (SyntaxEditor FindReplace.FindAll) both do, and
// the word characters that it and the editor's tokens share.
using System;

namespace Stubs
{
    internal static class TextSearch
    {
        /// <summary>
        /// The offset of the first hit of phrase that lies wholly in [start, end) of text, or -1. A
        /// whole word has no letter, digit or underscore right before or after it.
        /// </summary>
        public static int Find(string text, string phrase, int start, int end, bool matchCase, bool wholeWord)
        {
            StringComparison comparison = matchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            while (phrase.Length > 0 && start + phrase.Length <= end)
            {
                int hit = text.IndexOf(phrase, start, end - start, comparison);
                if (hit < 0)
                    return -1;
                if (!wholeWord || (!IsWordChar(text, hit - 1) && !IsWordChar(text, hit + phrase.Length)))
                    return hit;
                start = hit + 1;
            }
            return -1;
        }

        /// <summary>
        /// True when text has a letter, digit or underscore at index.
        /// </summary>
        public static bool IsWordChar(string text, int index)
        {
            return index >= 0 && index < text.Length && (char.IsLetterOrDigit(text[index]) || text[index] == '_');
        }
    }
}
