namespace SPlayer2.Model.OutDevice;

/// <summary>
/// ASIO の出力ドライバ
/// </summary>
internal class AsioOutDevice
{
    public string? DriverName { get; set; }
}
