using System.IO;

namespace SPlayer2.Util;

/// <summary>
/// AAC ファイルを AudioFileReader で開くためのヘルパー
/// </summary>
/// <remarks>
/// AudioFileReader は .aac を Media Foundation の ADTS として開くため、MP4 コンテナ(m4a)の中身を
/// .aac と名付けたファイルは開けない。その場合は .m4a の一時ファイルへコピーし、Dispose で削除する。
/// </remarks>
internal class AacReaderHelper : IDisposable
{
    /// <summary>MP4 コンテナの一時ファイルの拡張子</summary>
    private const string MP4_EXTENSION = ".m4a";

    /// <summary>コピーした一時ファイル(コピーしない時は null)</summary>
    private readonly string? _tempFile;

    /// <summary>
    /// AudioFileReader で開くファイル名
    /// </summary>
    public string FileName { get; }

    /// <param name="path">AAC ファイルのパス</param>
    public AacReaderHelper(string path)
    {
        if (IsMp4(path))
        {
            _tempFile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + MP4_EXTENSION);
            File.Copy(path, _tempFile);
            FileName = _tempFile;
        }
        else
        {
            FileName = path;
        }
    }

    /// <summary>
    /// 先頭 8 バイトの 4 バイト目からが "ftyp" なら MP4 コンテナ
    /// </summary>
    private static bool IsMp4(string path)
    {
        using var stream = File.OpenRead(path);
        Span<byte> head = stackalloc byte[8];
        return stream.ReadAtLeast(head, head.Length, false) == head.Length && head[4..].SequenceEqual("ftyp"u8);
    }

    public void Dispose()
    {
        if (_tempFile is not null)
        {
            File.Delete(_tempFile);
        }
    }
}
