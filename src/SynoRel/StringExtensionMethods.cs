/*
 * String helpers: several joins that turn items into strings with ToString or a given function and
 * join them with a separator, defaulting to ", ", plus first-occurrence replacement and a
 * substring occurrence count.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace SynoRel
{
    public static class StringExtensionMethods
    {
        public static string joinIList(this IList list, string seperator = ", ")
        {
            var stringArray = new string[list.Count];
            var i = 0;
            // A null item throws here, since ToString is called on it directly.
            foreach (var item in list)
                stringArray[i++] = item.ToString();

            return stringArray.join(seperator);
        }

        public static string joinString<T>(this IEnumerable<T> list, string seperator = ", ")
        {
            return list.joinString(t => t.ToString(), seperator);
        }


        public static string joinString<T>(this IEnumerable<T> list, System.Func<T, string> toString,
            string seperator = ", ")
        {
            return list.Select(toString).join(seperator);
        }


        public static string join(this IEnumerable<string> list, string seperator = ", ")
        {
            return string.Join(seperator, list.ToArray());
        }


        public static string ReplaceFirst(this string text, string search, string replace)
        {
            // When search is not found the original text comes back unchanged; only the first
            // match is replaced.
            var pos = text.IndexOf(search);
            if (pos < 0) return text;

            return text.Substring(0, pos) + replace + text.Substring(pos + search.Length);
        }


        public static int ContainsCount(this string text, string search)
        {
            // Counts non-overlapping matches from how much Replace shortens the text: "abcabc"
            // with "bc" shrinks 6 to 2, and (6 - 2) / 2 = 2; "aaa" with "aa" gives (3 - 1) / 2 =
            // 1.
            return (text.Length - text.Replace(search, string.Empty).Length) / search.Length;
        }

        public static string join(string separator, params string[] strings)
        {
            return string.Join(separator, strings);
        }
    }
}
