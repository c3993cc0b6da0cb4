/*
 * Sorts by a string key so that digit runs compare by numeric value. Every digit run is
 * zero-padded to the width of the longest run found in any key.
 */
using System.Text.RegularExpressions;

namespace SPlayer2.Util;
/// <summary>
/// 自然順並び替え用のユーティリティクラスです。
/// </summary>
internal static class NaturalSortUtil
{
    /// <summary>
    /// 任意の型およびキーセレクタで
    /// 自然数に数値部分を対応させた順で並び変えます。
    /// </summary>
    /// <typeparam name="T">元となる型</typeparam>
    /// <param name="source">並び変え前の元</param>
    /// <param name="selector">キーセレクタ</param>
    /// <returns>並び替えた後の列挙</returns>
    public static IOrderedEnumerable<T> OrderByAlphaNumeric<T>(this IEnumerable<T> source, Func<T, string> selector)
    {
        // Max over int? returns null for an empty source or for keys with no digits, hence the ??
        // 0. The source is enumerated here and again when the ordered result is iterated.
        int max = source
                .SelectMany(i => Regex.Matches(selector(i), @"\d+").Cast<Match>().Select(m => (int?)m.Value.Length))
                .Max() ?? 0;

        // With max = 2, "track2" becomes "track02" and sorts before "track10".
        return source.OrderBy(i => Regex.Replace(selector(i), @"\d+", m => m.Value.PadLeft(max, '0')));
    }
}
