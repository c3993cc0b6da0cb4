using SPlayer2.Setting;

namespace SPlayer2.Model;

/// <summary>
/// 設定画面の出力方式プルダウンの 1 項目
/// </summary>
internal class AudioDeviceItem
{
    public SettingModel.PlayDevice Value { get; set; }
    public string Title { get; set; } = string.Empty;
}
