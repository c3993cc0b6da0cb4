/*
 * A WPF binding converter that shows a bit rate as "<n> kbps", or "-" when there is none.
 */
using System;
using System.Text;
using System.Windows.Data;

namespace SPlayer2.Util.ValueConverter;

/// <summary>
/// ビットレートから表示用テキストを返します。
/// </summary>
internal class BitRateToString : IValueConverter
{
    /// <summary>
    /// 空白
    /// </summary>
    private const string SPACE = " ";
    /// <summary>
    /// kbps
    /// </summary>
    private const string KILO = "kbps";
    /// <summary>
    /// ゼロ文字列
    /// </summary>
    private const string ZERO_TEXT = "-";
    /// <summary>
    /// ゼロ値
    /// </summary>
    private const int ZERO_VALUE = 0;

    /// <summary>
    /// ビットレートから表示用テキストを返します。
    /// </summary>
    public object Convert(object value,
        Type targetType, object parameter,
        System.Globalization.CultureInfo culture)
    {
        // The value must be a boxed int or null; any other boxed type throws on unboxing.
        var v = (int?)value;
        // Both a missing rate and zero show "-", so the two cases look the same on screen.
        if (v == null || v == ZERO_VALUE)
        {
            return ZERO_TEXT;
        }

        // For example, 320 gives "320 kbps".
        StringBuilder sbr = new();
        sbr.Append(v);
        sbr.Append(SPACE);
        sbr.Append(KILO);
        return sbr.ToString();
    }

    /// <summary>
    /// 逆変換はサポートしません。
    /// </summary>
    public object ConvertBack(object value,
        Type targetType, object parameter,
        System.Globalization.CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
