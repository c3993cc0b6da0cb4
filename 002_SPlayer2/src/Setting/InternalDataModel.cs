using System.Collections.Generic;
using SPlayer2.Model.OutDevice;

namespace SPlayer2.Setting;

/// <summary>
/// Runtime-only state built up during a run: enumerated output devices per driver type and the
/// device in use.
/// </summary>
internal class InternalDataModel
{
    /// <summary>
    /// WaveOut Device の Device Number のデフォルト値
    /// </summary>
    public const int WAVEOUT_DEFAULT = -1;

    /// <summary>
    /// このアプリを今回の起動で初回起動かどうか。
    /// </summary>
    public bool IsFirstProcess { get; set; }

    /// <summary>
    ///  選択可能な WaveOut デバイスのリストを取得・設定する。
    /// </summary>
    public List<WaveOutDevice>? WaveOutDevices { get; set; }

    /// <summary>
    /// 選択可能な DirectSound デバイスのリストを取得・設定する。
    /// </summary>
    public List<DirectSoundOutDevice>? DirectSoundOutDevices { get; set; }

    /// <summary>
    /// 選択可能な WASAPI デバイスのリストを取得・設定する。
    /// </summary>
    public List<WasapiOutDevice>? WasapiOutDevices { get; set; }

    /// <summary>
    /// 選択可能な ASIO デバイスのリストを取得・設定する。
    /// </summary>
    public List<AsioOutDevice>? AsioOutDevices { get; set; }

    /// <summary>
    /// 現在のデバイス
    /// </summary>
    public PlayDevice? CurrentDevice { get; set; }

    /// <summary>
    /// Play Deviceの 列挙型
    /// </summary>
    public enum PlayDevice: uint
    {
        /// <summary>
        /// The numeric values line up with SettingModel.PlayDevice, where zero is named NoSetting
        /// instead; a cast between the two keeps the meaning.
        /// </summary>
        DefaultSetting = 0,
        WaveOut        = 10,
        DirectSound    = 20,
        WASAPI         = 30,
        ASIO           = 40
    }
}
