// Stand-in for the NAudio.SoundFile library, written for this project. It holds only the members the
// program calls: a WaveStream over any audio stream libsndfile can open (FLAC, Ogg Vorbis, Opus,
// WAV, ...), read through libsndfile's virtual-IO API.
using System.Reflection;
using System.Runtime.InteropServices;
using NAudio.Wave;

namespace NAudio.SoundFile;

/// <summary>
/// Decodes an audio stream with libsndfile (native library "sndfile") and delivers it as 16-bit PCM
/// at the file's sample rate and channel count. Length and Position are in bytes of that format.
/// The stream must be readable and seekable; it is not disposed by the reader.
/// </summary>
public sealed class SoundFileReader : WaveStream
{
    private readonly Stream _source;
    private readonly WaveFormat _waveFormat;
    private readonly long _frames;
    private readonly bool _seekable;
    private readonly object _lock = new();

    // The callbacks are handed to native code: these fields keep them alive as long as the reader.
    private readonly Native.GetFileLen _getFileLen;
    private readonly Native.Seek _seek;
    private readonly Native.Read _read;
    private readonly Native.Write _write;
    private readonly Native.Tell _tell;
    private IntPtr _vio;

    private IntPtr _handle;
    private long _frame;
    private float[] _floats = [];

    public SoundFileReader(Stream stream)
    {
        ArgumentNullException.ThrowIfNull(stream);
        if (!stream.CanRead || !stream.CanSeek)
        {
            throw new ArgumentException("The stream must be readable and seekable.", nameof(stream));
        }
        _source = stream;
        _getFileLen = _ => Guard(() => _source.Length);
        _seek = (offset, whence, _) => Guard(() => _source.Seek(offset, whence switch
        {
            Native.SEEK_CUR => SeekOrigin.Current,
            Native.SEEK_END => SeekOrigin.End,
            _ => SeekOrigin.Begin,
        }));
        _read = ReadCallback;
        _write = (_, _, _) => 0;
        _tell = _ => Guard(() => _source.Position);

        var vio = new Native.SF_VIRTUAL_IO
        {
            get_filelen = Marshal.GetFunctionPointerForDelegate(_getFileLen),
            seek = Marshal.GetFunctionPointerForDelegate(_seek),
            read = Marshal.GetFunctionPointerForDelegate(_read),
            write = Marshal.GetFunctionPointerForDelegate(_write),
            tell = Marshal.GetFunctionPointerForDelegate(_tell),
        };
        _vio = Marshal.AllocHGlobal(Marshal.SizeOf<Native.SF_VIRTUAL_IO>());
        Marshal.StructureToPtr(vio, _vio, false);

        var info = new Native.SF_INFO();
        _handle = Native.sf_open_virtual(_vio, Native.SFM_READ, ref info, IntPtr.Zero);
        if (_handle == IntPtr.Zero)
        {
            string error = Marshal.PtrToStringUTF8(Native.sf_strerror(IntPtr.Zero)) ?? "unknown error";
            Marshal.FreeHGlobal(_vio);
            _vio = IntPtr.Zero;
            throw new InvalidDataException($"libsndfile cannot open the stream: {error}");
        }
        if (info.samplerate <= 0 || info.channels <= 0)
        {
            ReleaseNative();
            throw new InvalidDataException("libsndfile reported no sample rate or channels.");
        }
        _waveFormat = new WaveFormat(info.samplerate, 16, info.channels);
        _frames = info.frames;
        _seekable = info.seekable != 0;
    }

    public override WaveFormat WaveFormat => _waveFormat;

    public override bool CanSeek => _seekable;

    /// <summary>Total length in bytes of 16-bit PCM.</summary>
    public override long Length => _frames * _waveFormat.BlockAlign;

    /// <summary>Current position in bytes of 16-bit PCM; setting it seeks in the file.</summary>
    public override long Position
    {
        get
        {
            lock (_lock)
            {
                return _frame * _waveFormat.BlockAlign;
            }
        }
        set
        {
            lock (_lock)
            {
                ObjectDisposedException.ThrowIf(_handle == IntPtr.Zero, this);
                long frame = Math.Clamp(value / _waveFormat.BlockAlign, 0, _frames);
                long result = Native.sf_seek(_handle, frame, Native.SEEK_SET);
                if (result < 0)
                {
                    throw new IOException($"libsndfile cannot seek to frame {frame}.");
                }
                _frame = result;
            }
        }
    }

    /// <summary>Reads whole frames of 16-bit little-endian PCM; returns 0 at the end.</summary>
    public override int Read(byte[] buffer, int offset, int count)
    {
        ArgumentNullException.ThrowIfNull(buffer);
        ArgumentOutOfRangeException.ThrowIfNegative(offset);
        ArgumentOutOfRangeException.ThrowIfNegative(count);
        ArgumentOutOfRangeException.ThrowIfGreaterThan(count, buffer.Length - offset);
        lock (_lock)
        {
            ObjectDisposedException.ThrowIf(_handle == IntPtr.Zero, this);
            int channels = _waveFormat.Channels;
            long wanted = count / _waveFormat.BlockAlign;
            if (wanted == 0)
            {
                return 0;
            }
            if (_floats.Length < wanted * channels)
            {
                _floats = new float[wanted * channels];
            }
            long got = Native.sf_readf_float(_handle, _floats, wanted);
            if (got <= 0)
            {
                return 0;
            }
            int samples = (int)got * channels;
            Span<byte> target = buffer.AsSpan(offset, samples * 2);
            for (int i = 0; i < samples; i++)
            {
                // libsndfile normalises integer samples by 1/32768, so this restores 16-bit
                // sources exactly.
                short s = (short)Math.Clamp(MathF.Round(_floats[i] * 32768f), short.MinValue, short.MaxValue);
                target[2 * i] = (byte)s;
                target[2 * i + 1] = (byte)(s >> 8);
            }
            _frame += got;
            return samples * 2;
        }
    }

    protected override void Dispose(bool disposing)
    {
        lock (_lock)
        {
            ReleaseNative();
        }
        base.Dispose(disposing);
    }

    private void ReleaseNative()
    {
        if (_handle != IntPtr.Zero)
        {
            _ = Native.sf_close(_handle);
            _handle = IntPtr.Zero;
        }
        if (_vio != IntPtr.Zero)
        {
            Marshal.FreeHGlobal(_vio);
            _vio = IntPtr.Zero;
        }
    }

    private unsafe long ReadCallback(IntPtr ptr, long count, IntPtr userData)
    {
        try
        {
            long total = 0;
            while (total < count)
            {
                int chunk = (int)Math.Min(count - total, int.MaxValue);
                var span = new Span<byte>((byte*)ptr + total, chunk);
                int n = _source.ReadAtLeast(span, chunk, throwOnEndOfStream: false);
                total += n;
                if (n < chunk)
                {
                    break;
                }
            }
            return total;
        }
        catch (Exception)
        {
            return 0;
        }
    }

    private static long Guard(Func<long> action)
    {
        try
        {
            return action();
        }
        catch (Exception)
        {
            return -1;
        }
    }

    private static class Native
    {
        private const string Library = "sndfile";
        public const int SFM_READ = 0x10;
        public const int SEEK_SET = 0;
        public const int SEEK_CUR = 1;
        public const int SEEK_END = 2;

        static Native()
        {
            NativeLibrary.SetDllImportResolver(typeof(Native).Assembly, Resolve);
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct SF_INFO
        {
            public long frames;
            public int samplerate;
            public int channels;
            public int format;
            public int sections;
            public int seekable;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct SF_VIRTUAL_IO
        {
            public IntPtr get_filelen;
            public IntPtr seek;
            public IntPtr read;
            public IntPtr write;
            public IntPtr tell;
        }

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate long GetFileLen(IntPtr userData);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate long Seek(long offset, int whence, IntPtr userData);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate long Read(IntPtr ptr, long count, IntPtr userData);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate long Write(IntPtr ptr, long count, IntPtr userData);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate long Tell(IntPtr userData);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr sf_open_virtual(IntPtr sfvirtual, int mode, ref SF_INFO sfinfo, IntPtr userData);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern long sf_readf_float(IntPtr sndfile, [Out] float[] ptr, long frames);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern long sf_seek(IntPtr sndfile, long frames, int whence);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern int sf_close(IntPtr sndfile);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr sf_strerror(IntPtr sndfile);

        /// <summary>
        /// Finds libsndfile under its usual names when the plain "sndfile" is not found.
        /// </summary>
        private static IntPtr Resolve(string name, Assembly assembly, DllImportSearchPath? searchPath)
        {
            if (name != Library)
            {
                return IntPtr.Zero;
            }
            string[] candidates = OperatingSystem.IsWindows() ? ["sndfile.dll", "libsndfile-1.dll", "libsndfile.dll"]
                : ["libsndfile.so.1", "libsndfile.so"];
            foreach (string candidate in candidates.Prepend(name))
            {
                if (NativeLibrary.TryLoad(candidate, assembly, searchPath, out IntPtr handle))
                {
                    return handle;
                }
            }
            return IntPtr.Zero;
        }
    }
}
