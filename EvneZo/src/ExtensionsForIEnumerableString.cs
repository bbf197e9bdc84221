/*
 * Converts strings into the numbered, delimited line arrays passed to RPC calls, and splits
 * multiline text into lines through the shared utility.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MSC.VC.Common;
using System;

namespace EvneZo
{
    public static class ExtensionsForIEnumerableString
    {
        public static string[] ToRpcArray(this IEnumerable<string> list)
        {
            //(i + 1) is lame, but lets the array start at 1 instead of 0... (M limitation)
            return list.Select((s, i) => (i + 1) + "\u0001" + s) //\x00001 is CSS for delimeter
                .ToArray();
        }

        public static string[] ToRpcArray(this string str)
        {
            // Blank lines are dropped before numbering, so "a", an empty line and "b" number as 1
            // and 2 with no gap.
            return str.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).ToRpcArray();
        }

        public static IEnumerable<string> ParseMultilineToEnumerable(this string str)
        {
            var arrList = new ArrayList();
            // The utility fills the untyped list, and the cast below assumes every entry it adds
            // is a string.
            Utility.CommaTextToList(str, arrList);
            return arrList.Cast<string>();
        }

        public static string ParseMultilineToString(this string str)
        {
            // Rejoins the parsed pieces with the platform newline.
            return string.Join(Environment.NewLine, str.ParseMultilineToEnumerable().ToArray());
        }
    }
}
