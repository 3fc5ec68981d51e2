// Small working replacement for the ArabicSupport asset (ArabicFixer.Fix) and the
// ArabicUtilities helpers (reshape, reshapeSentence): joins Arabic letters into their contextual
// presentation forms (with the lam-alef ligatures) and orders the text for left-to-right
// display, keeping runs of Latin letters and digits in reading order. Never throws.
using System;
using System.Collections.Generic;
using System.Text;

namespace ArabicSupport
{
    public static class ArabicFixer
    {
        // letter -> its isolated presentation form and how many forms follow (2: right-joining only, 4: dual-joining)
        static readonly Dictionary<char, KeyValuePair<int, int>> forms = new Dictionary<char, KeyValuePair<int, int>>();

        static ArabicFixer()
        {
            add('\u0621', 0xFE80, 1); add('\u0622', 0xFE81, 2); add('\u0623', 0xFE83, 2); add('\u0624', 0xFE85, 2);
            add('\u0625', 0xFE87, 2); add('\u0626', 0xFE89, 4); add('\u0627', 0xFE8D, 2); add('\u0628', 0xFE8F, 4);
            add('\u0629', 0xFE93, 2); add('\u062A', 0xFE95, 4); add('\u062B', 0xFE99, 4); add('\u062C', 0xFE9D, 4);
            add('\u062D', 0xFEA1, 4); add('\u062E', 0xFEA5, 4); add('\u062F', 0xFEA9, 2); add('\u0630', 0xFEAB, 2);
            add('\u0631', 0xFEAD, 2); add('\u0632', 0xFEAF, 2); add('\u0633', 0xFEB1, 4); add('\u0634', 0xFEB5, 4);
            add('\u0635', 0xFEB9, 4); add('\u0636', 0xFEBD, 4); add('\u0637', 0xFEC1, 4); add('\u0638', 0xFEC5, 4);
            add('\u0639', 0xFEC9, 4); add('\u063A', 0xFECD, 4); add('\u0641', 0xFED1, 4); add('\u0642', 0xFED5, 4);
            add('\u0643', 0xFED9, 4); add('\u0644', 0xFEDD, 4); add('\u0645', 0xFEE1, 4); add('\u0646', 0xFEE5, 4);
            add('\u0647', 0xFEE9, 4); add('\u0648', 0xFEED, 2); add('\u0649', 0xFEEF, 2); add('\u064A', 0xFEF1, 4);
        }

        static void add(char c, int isolated, int count) { forms[c] = new KeyValuePair<int, int>(isolated, count); }

        static bool isMark(char c) { return c >= '\u064B' && c <= '\u065F' || c == '\u0670'; }
        static bool joinsForward(char c) { KeyValuePair<int, int> f; return c == '\u0640' || forms.TryGetValue(c, out f) && f.Value == 4; }
        static bool isLetter(char c) { return c == '\u0640' || forms.ContainsKey(c); }

        static char neighbour(string s, int i, int step)
        {
            for (int j = i + step; j >= 0 && j < s.Length; j += step)
                if (!isMark(s[j])) return s[j];
            return '\0';
        }

        static int ligature(char alef)
        {
            switch (alef)
            {
                case '\u0622': return 0xFEF5;
                case '\u0623': return 0xFEF7;
                case '\u0625': return 0xFEF9;
                case '\u0627': return 0xFEFB;
                default: return 0;
            }
        }

        /// <summary>Puts each letter in the form its neighbours call for.</summary>
        static string shape(string s)
        {
            var sb = new StringBuilder(s.Length);
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                KeyValuePair<int, int> f;
                if (!forms.TryGetValue(c, out f)) { sb.Append(c); continue; }
                bool fromPrev = joinsForward(neighbour(s, i, -1));
                char next = neighbour(s, i, 1);
                if (c == '\u0644' && ligature(next) != 0)
                {
                    sb.Append((char)(ligature(next) + (fromPrev ? 1 : 0)));
                    i = s.IndexOf(next, i + 1);
                    continue;
                }
                bool toNext = f.Value == 4 && isLetter(next);
                int offset = f.Value == 1 ? 0 : fromPrev && toNext ? 3 : fromPrev ? 1 : toNext ? 2 : 0;
                sb.Append((char)(f.Key + offset));
            }
            return sb.ToString();
        }

        static bool isLeftToRight(char c) { return c < 128 && char.IsLetterOrDigit(c) || char.IsDigit(c); }

        /// <summary>Reverses the text for left-to-right display, leaving Latin and digit runs as they read.</summary>
        static string order(string s)
        {
            var runs = new List<string>();
            int start = 0;
            while (start < s.Length)
            {
                bool ltr = isLeftToRight(s[start]);
                int end = start;
                while (end < s.Length && isLeftToRight(s[end]) == ltr) end++;
                if (ltr)
                {
                    // spaces and punctuation between two Latin words stay with them
                    while (true)
                    {
                        int k = end;
                        while (k < s.Length && s[k] == ' ') k++;
                        if (k == end || k == s.Length || !isLeftToRight(s[k])) break;
                        end = k;
                        while (end < s.Length && isLeftToRight(s[end])) end++;
                    }
                    runs.Add(s.Substring(start, end - start));
                }
                else
                {
                    var chars = s.Substring(start, end - start).ToCharArray();
                    Array.Reverse(chars);
                    runs.Add(mirror(new string(chars)));
                }
                start = end;
            }
            runs.Reverse();
            return string.Concat(runs);
        }

        static string mirror(string s)
        {
            var chars = s.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                switch (chars[i])
                {
                    case '(': chars[i] = ')'; break;
                    case ')': chars[i] = '('; break;
                    case '[': chars[i] = ']'; break;
                    case ']': chars[i] = '['; break;
                }
            }
            return new string(chars);
        }

        static bool hasArabic(string s)
        {
            foreach (char c in s) if (isLetter(c) || isMark(c)) return true;
            return false;
        }

        public static string Fix(string str)
        {
            try
            {
                if (string.IsNullOrEmpty(str) || !hasArabic(str)) return str ?? string.Empty;
                var lines = str.Split('\n');
                for (int i = 0; i < lines.Length; i++) lines[i] = order(shape(lines[i]));
                return string.Join("\n", lines);
            }
            catch (Exception)
            {
                return str ?? string.Empty;
            }
        }

        /// <summary>
        /// Both flags are ignored in this stub: the asset's Fix drops the tashkeel marks when
        /// showTashkeel is false and writes digits as Hindi numerals when useHinduNumbers is true,
        /// while here every mark and digit stays as written.
        /// </summary>
        public static string Fix(string str, bool showTashkeel, bool useHinduNumbers) { return Fix(str); }
    }
}

public static class ArabicUtilities
{
    public static string reshape(string text) { return ArabicSupport.ArabicFixer.Fix(text); }
    public static string reshapeSentence(string text) { return ArabicSupport.ArabicFixer.Fix(text); }
}
