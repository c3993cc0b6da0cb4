using System;

namespace SPlayer2.Setting.Sound;

/// <summary>
/// DirectSound 接続デバイス情報の定義
/// </summary>
public class DirectSoundSetting : AbstractDriverSetting
{
    /// <summary>
    /// デバイスの GUID
    /// </summary>
    public Guid? DeviceGuid { get; set; }

    /// <summary>
    /// レイテンシ
    /// </summary>
    public int Latency { get; set; }
}
