namespace SPlayer2.Setting.Sound;

/// <summary>
/// ASIO接続デバイス情報の定義
/// </summary>
public class AsioSetting : AbstractDriverSetting
{
}
