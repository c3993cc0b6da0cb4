/*
 * Picks the mute icon's brush from a multi-binding of volume, mute flag and normal foreground, in
 * that index order. It returns orange only for a muted zero volume; otherwise it passes the
 * foreground through.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace SPlayer2.Util.ValueConverter;

internal class MuteValueConverterIconColor : IMultiValueConverter
{
    /// <summary> 前景色格納先index </summary>
    private const int FOREGROUND_COLOR = 2;
    /// <summary> ミュートゲートインデックス </summary>
    private const int MUTE_FLG = 1;
    /// <summary> 音量ゲートインデックス </summary>
    private const int VOLUME   = 0;
    
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        if (values[MUTE_FLG] is bool isMute)
        {
            if (values[VOLUME] is double volume)
            {
                // Both conditions are needed: muted at 0.5, or unmuted at 0, keeps the foreground,
                // and a volume not boxed as double also falls through.
                if (isMute && volume == 0)
                {
                    return Brushes.Orange;
                }
            }
        }

        return values[FOREGROUND_COLOR];
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
