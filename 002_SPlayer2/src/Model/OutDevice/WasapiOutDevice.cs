/*
 * Describes one WASAPI output device: NAudio's MMDevice plus its friendly name and ID.
 */
using NAudio.CoreAudioApi;

namespace SPlayer2.Model.OutDevice;

/// <summary>
/// WASAPI の出力デバイス
/// </summary>
internal class WasapiOutDevice
{
    public MMDevice? Device { get; set; }
    public string? DeviceFriendlyName { get; set; }
    public string? ID { get; set; }
}
