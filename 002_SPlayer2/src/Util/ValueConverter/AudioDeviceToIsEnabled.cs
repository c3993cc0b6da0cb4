/*
 * A WPF binding converter that is true only when the bound device matches the device name given as
 * the converter parameter, for example to enable the settings of the selected output.
 */
using static SPlayer2.Setting.SettingModel;
using System;
using System.Windows.Data;

namespace SPlayer2.Util.ValueConverter;

/// <summary>
/// Audioデバイスから利用可能かを返します。
/// </summary>
internal class AudioDeviceToIsEnabled : IValueConverter
{
    /// <summary>
    /// Audioデバイスから利用可能かを返します。
    /// </summary>
    public object Convert(object value,
        System.Type targetType, object parameter,
        System.Globalization.CultureInfo culture)
    {
        // The value must be a boxed PlayDevice, or the cast throws. A null parameter makes every
        // comparison false.
        PlayDevice inValue = (PlayDevice)value;
        string inParameter = (string)parameter;

        // Any enum value not listed here maps to false.
        return inValue switch
        {
            PlayDevice.WaveOut => inParameter == "WaveOut",

            PlayDevice.DirectSound => inParameter == "DirectSound",
            PlayDevice.WASAPI => inParameter == "WASAPI",
            PlayDevice.ASIO => inParameter == "ASIO",
            _ => false,
        };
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
