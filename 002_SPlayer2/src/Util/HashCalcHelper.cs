/*
 * Builds a small in-memory sample of a stream, made of its leading and trailing blocks, as input
 * for a hash. This avoids hashing the whole file.
 */
using System.IO;
using System.Threading.Tasks;

namespace SPlayer2.Util;

/// <summary>
/// Hash計算用のヘルパー
/// </summary>
internal class HashCalcHelper
{
    /// <summary>
    /// ファイル末尾切り取り長
    /// </summary>
    private const int CUT_LENGTH = 262144;

    /// <summary>
    /// Hash計算用に、ファイルの先頭と末尾を切り取ります。
    /// </summary>
    /// <param name="stream">切り取り元</param>
    /// <param name="length">切り取りサイズ</param>
    /// <returns>切り取り後のストリーム</returns>
    public static async Task<Stream> CutStream(Stream stream, int length = CUT_LENGTH)
    {
        // 切り取り長を半部を指定サイズだけを切り取る
        // ファイルサイズの半分から切り取り長を求めるが、
        // 半分だとファイルが大きく、半分の長さが多い時は
        // 実際に切り取るサイズを使う
        long cutLength = Math.Min(stream.Length / 2, length * 2) / 2;

        // The result holds cutLength bytes from the current position followed by the last
        // cutLength bytes. With the default 262144 and a 10 MB file, Min(5 MB, 524288) / 2 =
        // 262144, so 512 KiB total. A 100-byte file gives Min(50, 524288) / 2 = 25 bytes at each
        // end.
        var newStream = new MemoryStream();
        var buffer = new byte[cutLength];

        // 先頭切り取り
        await stream.ReadExactlyAsync(buffer.AsMemory(0, (int)cutLength));
        // The head is read from the current position, so the input must be seekable and positioned
        // at its start for this to be the file's head.
        await newStream.WriteAsync(buffer.AsMemory(0, (int)cutLength));

        // 末尾切り取り
        stream.Seek(-cutLength, SeekOrigin.End);
        await stream.ReadExactlyAsync(buffer.AsMemory(0, (int)cutLength));
        await newStream.WriteAsync(buffer.AsMemory(0, (int)cutLength));

        // The copy is rewound so a hash can read it from the start; the input stream is left at
        // its end and is not disposed.
        newStream.Seek(0, SeekOrigin.Begin);

        return newStream;
    }
}
