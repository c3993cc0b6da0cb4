namespace SPlayer2.Setting.Sound;

/// <summary>
/// WASAPI接続デバイス情報の定義
/// </summary>
public class WasapiSetting : AbstractDriverSetting
{
    /// <summary>
    /// デバイスID値
    /// </summary>
    public string? ID { get; set; }

    /// <summary>
    /// レイテンシ
    /// </summary>
    public int Latency { get; set; }

    /// <summary>
    /// エクスクルーシヴ有無として動作するかどうかのフラグ
    /// </summary>
    public bool IsExclusive { get; set; }
}
