using System;

namespace SPlayer2.Setting.Sound;

/// <summary>
/// WaveOut接続デバイス情報の定義
/// </summary>
public class WaveOutSetting : AbstractDriverSetting
{
    /// <summary>
    /// デバイスプロダクトGUID
    /// </summary>
    public Guid ProductGuid { get; set; }

    /// <summary>
    /// デバイス番号
    /// </summary>
    public int DeviceNumber { get; set; }
}
