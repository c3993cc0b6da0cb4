namespace SPlayer2.Model.OutDevice;

/// <summary>
/// WaveOut の出力デバイス
/// </summary>
internal class WaveOutDevice
{
    /// <summary>デバイス番号（-1 はウェーブマッパー）</summary>
    public int DeviceNumber { get; set; }
    public Guid ProductGuid { get; set; }
    public string? ProductName { get; set; }
}
