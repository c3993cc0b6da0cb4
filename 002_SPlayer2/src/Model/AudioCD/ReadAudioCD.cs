using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;
using RalneNex.Util;
using SPlayer2.Model.AppException;

namespace SPlayer2.Model.AudioCD;

/// <summary>
/// CDドライブへの直接アクセス（目次の読み込み・取り出し・ロック）
/// </summary>
/// <remarks>
/// ドライブは \\.\D: のデバイスとして kernel32 の CreateFile / DeviceIoControl で扱う。
/// ハンドルは SafeFileHandle なので、破棄時に CloseHandle が呼ばれる。
/// 目次の計算は <see cref="ParseToc"/> などデバイスを使わないメソッドに分けてある。
/// </remarks>
internal static partial class ReadAudioCD
{
    #region 定数

    /// <summary>目次の読み込み</summary>
    internal const uint IOCTL_CDROM_READ_TOC = 0x24000;
    /// <summary>セクタの生読み込み</summary>
    internal const uint IOCTL_CDROM_RAW_READ = 0x2403E;
    /// <summary>メディアの取り出し</summary>
    private const uint IOCTL_STORAGE_EJECT_MEDIA = 0x2D4808;
    /// <summary>メディア取り出しの禁止・許可</summary>
    private const uint IOCTL_STORAGE_MEDIA_REMOVAL = 0x2D4804;

    private const uint GENERIC_READ = 0x80000000;
    private const uint FILE_SHARE_READ = 0x00000001;
    private const uint FILE_SHARE_WRITE = 0x00000002;
    private const uint OPEN_EXISTING = 3;

    /// <summary>CDROM_TOC 構造体の大きさ（ヘッダ4バイト + TRACK_DATA 8バイト × 100）</summary>
    internal const int CDROM_TOC_SIZE = 4 + TRACK_DATA_SIZE * MAXIMUM_NUMBER_TRACKS;
    /// <summary>TRACK_DATA 1件の大きさ</summary>
    private const int TRACK_DATA_SIZE = 8;
    /// <summary>CDROM_TOC が持つ TRACK_DATA の数（リードアウトを含む）</summary>
    private const int MAXIMUM_NUMBER_TRACKS = 100;
    /// <summary>Control のデータトラックビット</summary>
    internal const byte CONTROL_DATA_TRACK = 0x04;

    /// <summary>オーディオ1セクタのバイト数</summary>
    internal const int RAW_SECTOR_SIZE = 2352;
    /// <summary>RAW_READ_INFO.DiskOffset の計算に使う1セクタのバイト数</summary>
    internal const int COOKED_SECTOR_SIZE = 2048;
    /// <summary>1秒あたりのセクタ数</summary>
    internal const int SECTORS_PER_SECOND = 75;
    /// <summary>MSF 00:02:00 が LBA 0 にあたる</summary>
    private const int MSF_LBA_OFFSET = 150;
    /// <summary>
    /// マルチセッション（CD-Extra）で、オーディオのセッションの後に続くデータトラックまでの読めない領域
    /// （リードアウト 6750 + リードイン 4500 + プリギャップ 150 セクタ）
    /// </summary>
    internal const int SESSION_GAP_SECTORS = 11400;

    /// <summary>メッセージID</summary>
    private const string EJECT_ERROR = "ReadAudioCDEjectError";
    private const string LOCK_ERROR = "ReadAudioCDLockError";
    private const string UNLOCK_ERROR = "ReadAudioCDUnlockError";
    private const string OPEN_DRIVE_ERROR = "ReadAudioCDOpenDriveError";
    private const string READ_TOC_ERROR = "ReadAudioCDReadTocError";

    #endregion

    #region Win32

    [LibraryImport("kernel32.dll", EntryPoint = "CreateFileW", SetLastError = true, StringMarshalling = StringMarshalling.Utf16)]
    private static partial SafeFileHandle CreateFile(string lpFileName, uint dwDesiredAccess, uint dwShareMode,
        nint lpSecurityAttributes, uint dwCreationDisposition, uint dwFlagsAndAttributes, nint hTemplateFile);

    /// <summary>デバイスへの制御コード送信</summary>
    [LibraryImport("kernel32.dll", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.Bool)]
    internal static unsafe partial bool DeviceIoControl(SafeFileHandle hDevice, uint dwIoControlCode,
        void* lpInBuffer, uint nInBufferSize, void* lpOutBuffer, uint nOutBufferSize,
        out uint lpBytesReturned, nint lpOverlapped);

    #endregion

    /// <summary>目次の1トラック分</summary>
    /// <param name="TrackNumber">トラック番号</param>
    /// <param name="Control">TRACK_DATA の Control（下位4ビット）</param>
    /// <param name="StartSector">開始セクタ（LBA）</param>
    /// <param name="EndSector">終了セクタ（LBA、このセクタは含まない）</param>
    internal readonly record struct TocTrack(byte TrackNumber, byte Control, int StartSector, int EndSector)
    {
        /// <summary>オーディオトラックか（データビットが立っていない）</summary>
        public bool IsAudio => IsAudioControl(Control);
        /// <summary>セクタ数</summary>
        public int SectorCount => Math.Max(0, EndSector - StartSector);
        /// <summary>再生時間</summary>
        public TimeSpan Length => SectorsToTimeSpan(SectorCount);
    }

    /// <summary>
    /// CDドライブの一覧を取得する
    /// </summary>
    public static List<CdDriveModel> GetCdromDrives()
    {
        return DriveInfo.GetDrives()
            .Where(d => d.DriveType == DriveType.CDRom)
            .Select(d => new CdDriveModel { DriveLetter = char.ToUpperInvariant(d.Name[0]), DriveName = d.Name })
            .ToList();
    }

    /// <summary>
    /// ディスクにオーディオトラックがあるか。ディスクが無い・読めない場合は false
    /// </summary>
    /// <param name="drive">ドライブレター</param>
    public static bool HasAudioTrack(char drive)
    {
        try
        {
            using var handle = OpenDrive(drive);
            return ReadToc(handle).Any(t => t.IsAudio);
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// オーディオトラックごとのトラック番号と長さを目次の順に返す
    /// </summary>
    /// <param name="drive">ドライブレター</param>
    /// <exception cref="LightException">ドライブを開けない・目次を読めない</exception>
    public static List<(uint TrackNo, TimeSpan Length)> GetAudioTracks(char drive)
    {
        using var handle = OpenDrive(drive);
        return ReadToc(handle)
            .Where(t => t.IsAudio)
            .Select(t => ((uint)t.TrackNumber, t.Length))
            .ToList();
    }

    /// <summary>
    /// ディスクを取り出す。このアプリがロックしていれば先に解除する
    /// </summary>
    /// <param name="drive">ドライブレター</param>
    /// <exception cref="LightException">取り出せなかった</exception>
    public static unsafe void EjecdCD(char drive)
    {
        try
        {
            ReleaseLock(drive);
        }
        catch (LightException)
        {
            // ロック用のハンドルは閉じたので、ロックは外れている
        }
        using var handle = OpenDrive(drive);
        if (!DeviceIoControl(handle, IOCTL_STORAGE_EJECT_MEDIA, null, 0, null, 0, out _, 0))
        {
            throw CreateLastErrorException(EJECT_ERROR, DriveText(drive));
        }
    }

    /// <summary>ロック中のドライブのハンドル。ハンドルを閉じるとロックが外れるため、解除まで開いておく</summary>
    private static readonly Dictionary<char, SafeFileHandle> _lockHandles = [];

    /// <summary>
    /// ディスクの取り出しを禁止・許可する
    /// </summary>
    /// <param name="drive">ドライブレター</param>
    /// <param name="lock">true: 禁止 / false: 許可</param>
    /// <exception cref="LightException">設定できなかった</exception>
    public static void LockCD(char drive, bool @lock)
    {
        drive = char.ToUpperInvariant(drive);
        if (@lock)
        {
            lock (_lockHandles)
            {
                if (_lockHandles.ContainsKey(drive))
                {
                    return;
                }
                var handle = OpenDrive(drive);
                try
                {
                    SetMediaRemoval(handle, drive, true);
                }
                catch
                {
                    handle.Dispose();
                    throw;
                }
                _lockHandles[drive] = handle;
            }
        }
        else if (!ReleaseLock(drive))
        {
            // このアプリでロックしていなくても、許可の指示はそのまま送る
            using var handle = OpenDrive(drive);
            SetMediaRemoval(handle, drive, false);
        }
    }

    /// <summary>このアプリのロックを解除する。ロックしていなければ false</summary>
    private static bool ReleaseLock(char drive)
    {
        drive = char.ToUpperInvariant(drive);
        SafeFileHandle? handle;
        lock (_lockHandles)
        {
            if (!_lockHandles.Remove(drive, out handle))
            {
                return false;
            }
        }
        using (handle)
        {
            SetMediaRemoval(handle, drive, false);
        }
        return true;
    }

    /// <summary>IOCTL_STORAGE_MEDIA_REMOVAL（PREVENT_MEDIA_REMOVAL）を送る</summary>
    private static unsafe void SetMediaRemoval(SafeFileHandle handle, char drive, bool prevent)
    {
        // PREVENT_MEDIA_REMOVAL は BOOLEAN 1つだけの構造体
        byte preventMediaRemoval = prevent ? (byte)1 : (byte)0;
        if (!DeviceIoControl(handle, IOCTL_STORAGE_MEDIA_REMOVAL, &preventMediaRemoval, sizeof(byte), null, 0, out _, 0))
        {
            throw CreateLastErrorException(prevent ? LOCK_ERROR : UNLOCK_ERROR, DriveText(drive));
        }
    }

    #region デバイスアクセス

    /// <summary>
    /// ドライブを \\.\D: として開く
    /// </summary>
    /// <exception cref="LightException">開けなかった</exception>
    internal static SafeFileHandle OpenDrive(char drive)
    {
        var handle = CreateFile($@"\\.\{char.ToUpperInvariant(drive)}:", GENERIC_READ, FILE_SHARE_READ | FILE_SHARE_WRITE,
            0, OPEN_EXISTING, 0, 0);
        if (handle.IsInvalid)
        {
            var ex = CreateLastErrorException(OPEN_DRIVE_ERROR, DriveText(drive));
            handle.Dispose();
            throw ex;
        }
        return handle;
    }

    /// <summary>
    /// 開いたドライブの目次を読む
    /// </summary>
    /// <exception cref="LightException">読めなかった（ディスクが無い場合など）</exception>
    internal static unsafe List<TocTrack> ReadToc(SafeFileHandle handle)
    {
        byte[] toc = new byte[CDROM_TOC_SIZE];
        uint returned;
        bool ok;
        fixed (byte* p = toc)
        {
            ok = DeviceIoControl(handle, IOCTL_CDROM_READ_TOC, null, 0, p, (uint)toc.Length, out returned, 0);
        }
        if (!ok)
        {
            throw CreateLastErrorException(READ_TOC_ERROR);
        }
        return ParseToc(toc.AsSpan(0, (int)Math.Min(returned, (uint)toc.Length)));
    }

    /// <summary>直前の Win32 エラーを内部例外に持つ LightException を作る</summary>
    /// <param name="id">メッセージID</param>
    /// <param name="args">メッセージの引数</param>
    private static LightException CreateLastErrorException(string id, params string[] args)
    {
        // 言語ファイルの読み込みでエラーコードが上書きされる前に取る
        var inner = new Win32Exception(Marshal.GetLastPInvokeError());
        return new LightException(XmlMessageUtil.GetMessageAsAid(id, args), inner);
    }

    private static string DriveText(char drive) => $"{char.ToUpperInvariant(drive)}:";

    #endregion

    #region 目次の計算（デバイスを使わない）

    /// <summary>
    /// CDROM_TOC のバイト列をトラックの一覧にする
    /// </summary>
    /// <remarks>
    /// レイアウト: Length(2, ビッグエンディアン、この後に続くバイト数), FirstTrack(1), LastTrack(1),
    /// TRACK_DATA(8) × n { Reserved, Control(下位4ビット)|Adr(上位4ビット), TrackNumber, Reserved1, Address[4] = 0,M,S,F }。
    /// 最後のトラックの次の TRACK_DATA がリードアウト。
    /// 各トラックの終わりは次のトラック（最後はリードアウト）の開始で、オーディオの次がデータトラックの場合は
    /// セッション間の <see cref="SESSION_GAP_SECTORS"/> を除く。
    /// </remarks>
    /// <param name="toc">読み込んだ目次（DeviceIoControl が返したバイト数分）</param>
    /// <returns>目次の順のトラック。形式が正しくなければ空</returns>
    internal static List<TocTrack> ParseToc(ReadOnlySpan<byte> toc)
    {
        var tracks = new List<TocTrack>();
        if (toc.Length < 4)
        {
            return tracks;
        }
        int length = (toc[0] << 8) | toc[1];
        int available = Math.Min(toc.Length, length + 2);
        int firstTrack = toc[2];
        int lastTrack = toc[3];
        if (lastTrack < firstTrack)
        {
            return tracks;
        }
        // トラック数 + リードアウトの1件。実際に入っている分だけ使う
        int entries = Math.Min(Math.Min(lastTrack - firstTrack + 2, MAXIMUM_NUMBER_TRACKS), (available - 4) / TRACK_DATA_SIZE);
        if (entries < 2)
        {
            return tracks;
        }

        var controls = new byte[entries];
        var numbers = new byte[entries];
        var starts = new int[entries];
        for (int i = 0; i < entries; i++)
        {
            var entry = toc.Slice(4 + i * TRACK_DATA_SIZE, TRACK_DATA_SIZE);
            controls[i] = (byte)(entry[1] & 0x0F);
            numbers[i] = entry[2];
            starts[i] = MsfToLba(entry[5], entry[6], entry[7]);
        }

        // 最後の1件はリードアウトなのでトラックにしない
        for (int i = 0; i < entries - 1; i++)
        {
            int end = starts[i + 1];
            bool nextIsLeadOut = i + 1 == entries - 1;
            if (IsAudioControl(controls[i]) && !nextIsLeadOut && !IsAudioControl(controls[i + 1])
                && end - SESSION_GAP_SECTORS > starts[i])
            {
                end -= SESSION_GAP_SECTORS;
            }
            tracks.Add(new TocTrack(numbers[i], controls[i], starts[i], end));
        }
        return tracks;
    }

    /// <summary>Control がオーディオトラックを表すか（データビット 0x04 が無い）</summary>
    internal static bool IsAudioControl(byte control) => (control & CONTROL_DATA_TRACK) == 0;

    /// <summary>MSF（分・秒・フレーム）を LBA にする。00:02:00 が 0</summary>
    internal static int MsfToLba(byte minute, byte second, byte frame)
    {
        return (minute * 60 + second) * SECTORS_PER_SECOND + frame - MSF_LBA_OFFSET;
    }

    /// <summary>セクタ数を PCM のバイト数にする（1セクタ 2352 バイト）</summary>
    internal static long SectorsToByteLength(int sectors) => (long)sectors * RAW_SECTOR_SIZE;

    /// <summary>セクタ数を再生時間にする（1秒 75 セクタ）</summary>
    internal static TimeSpan SectorsToTimeSpan(int sectors)
    {
        return TimeSpan.FromTicks((long)sectors * TimeSpan.TicksPerSecond / SECTORS_PER_SECOND);
    }

    /// <summary>IOCTL_CDROM_RAW_READ に渡す RAW_READ_INFO.DiskOffset（LBA × 2048）</summary>
    internal static long SectorToDiskOffset(int lba) => (long)lba * COOKED_SECTOR_SIZE;

    #endregion
}
