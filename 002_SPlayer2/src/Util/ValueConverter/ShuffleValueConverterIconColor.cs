/*
 * Colors the shuffle icon from a multi-binding whose first value is the shuffle flag and whose
 * second is the normal foreground. It returns orange only while shuffle is on.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace SPlayer2.Util.ValueConverter;

internal class ShuffleValueConverterIconColor : IMultiValueConverter
{
    /// <summary> 前景色格納先index </summary>
    private const int FOREGROUND_COLOR = 1;
    /// <summary> シャッフルゲートインデックス </summary>
    private const int SHUFFLE_FLG = 0;
    
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        // A false, null or non-bool flag returns values[1] untouched, so the icon keeps its normal
        // color.
        if (values[SHUFFLE_FLG] is bool isShuffle)
        {
            if (isShuffle)
            {
                return Brushes.Orange;
            }
        }

        return values[FOREGROUND_COLOR];
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
