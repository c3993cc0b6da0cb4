/*
 * Read-only, forward-only wrapper that turns the short reads of an inner stream into full reads
 * and counts the bytes it has delivered.
 */
using System.IO;

namespace SPlayer2.Model.Streaming;

/// <summary>
/// 要求した数が揃うか、元のストリームが終わるまで読み続けるストリーム。
/// ネットワークのストリームから Mp3Frame.LoadFromStream でフレームを読むために使います。
/// </summary>
internal class ReadFullStream : Stream
{
    private readonly Stream _stream;
    private long _position;

    public ReadFullStream(Stream stream)
    {
        _stream = stream;
    }

    public override bool CanRead => true;
    public override bool CanSeek => false;
    public override bool CanWrite => false;
    public override long Length => throw new NotSupportedException();

    /// <summary>
    /// これまでに読んだバイト数（設定はできません）
    /// </summary>
    public override long Position
    {
        get => _position;
        set => throw new NotSupportedException();
    }

    /// <summary>
    /// Loops until count bytes are in the buffer, and returns fewer only when the inner stream
    /// ends. Example: asking for 4 when the network gives 1 and then 3 takes two inner reads and
    /// returns 4.
    /// </summary>
    public override int Read(byte[] buffer, int offset, int count)
    {
        int total = 0;
        while (total < count)
        {
            int read = _stream.Read(buffer, offset + total, count - total);
            if (read == 0)
            {
                break;
            }
            total += read;
        }
        // Position grows by the delivered total, including a short final read.
        _position += total;
        return total;
    }

    public override void Flush() { }
    public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();
    public override void SetLength(long value) => throw new NotSupportedException();
    public override void Write(byte[] buffer, int offset, int count) => throw new NotSupportedException();
}
