using System.Xml.Serialization;

namespace SPlayer2.Setting.Sound;

/// <summary>
/// 音声再生デバイス情報の抽象クラス
/// </summary>
[XmlInclude(typeof(WaveOutSetting))]
[XmlInclude(typeof(DirectSoundSetting))]
[XmlInclude(typeof(WasapiSetting))]
[XmlInclude(typeof(AsioSetting))]
public class AbstractDriverSetting
{
    /// <summary>
    /// デバイス名
    /// </summary>
    public string? DeviceName { get; set; }
}
