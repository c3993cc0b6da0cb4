// Stand-in for the WaveOut class of the NAudio.WinForms library, written for this project. It holds
// only the members the program calls (device count and device capabilities) and hands them on to
// WaveInterop of the NAudio.WinMM package.
using System.Runtime.InteropServices;

namespace NAudio.Wave;

/// <summary>
/// Static look-ups of the WinMM wave output devices.
/// </summary>
public static class WaveOut
{
    /// <summary>Number of wave output devices present (waveOutGetNumDevs).</summary>
    public static int DeviceCount => WaveInterop.waveOutGetNumDevs();

    /// <summary>
    /// Capabilities of a wave output device; -1 is the wave mapper (the default device).
    /// </summary>
    /// <exception cref="MmException">WinMM reported an error for the device number.</exception>
    public static WaveOutCapabilities GetCapabilities(int devNumber)
    {
        int size = Marshal.SizeOf<WaveOutCapabilities>();
        MmException.Try(WaveInterop.waveOutGetDevCaps((IntPtr)devNumber, out WaveOutCapabilities caps, size), "waveOutGetDevCaps");
        return caps;
    }
}
