/*
 * Describes one DirectSound output device by GUID, module name and description.
 */
namespace SPlayer2.Model.OutDevice;

/// <summary>
/// DirectSound の出力デバイス
/// </summary>
internal class DirectSoundOutDevice
{
    public Guid DeviceGuid { get; set; }
    public string? ModuleName { get; set; }
    public string? Description { get; set; }
}
