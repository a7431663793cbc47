/*
 * Sorts a sequence by a string key in natural order, so runs of digits compare by their numeric
 * value rather than character by character.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using System.IO.Compression;
using System.Security.AccessControl;
using System.Windows;
using System.Windows.Forms;
using BeamerApp.Core;
using BeamerApp.Entities;

namespace BeamerApp.Utils
{
    public static class Extensions
    {
        public static IEnumerable<T> SortNatural<T>(this IEnumerable<T> source, Func<T, string> selector)
        {
            // Finds the width of the longest digit run across all keys. If no key has any digits,
            // Max over empty int? values is null, so the width becomes 0.
            int max = source.SelectMany(i => Regex.Matches(selector(i), @"\d+").Cast<Match>().Select(m => (int?)m.Value.Length)).Max() ?? 0;
            // With width 2, "item9" becomes "item09" and sorts before "item10".
            return source.OrderBy(i => Regex.Replace(selector(i), @"\d+", m => m.Value.PadLeft(max, '0')));
        }
    }
}
