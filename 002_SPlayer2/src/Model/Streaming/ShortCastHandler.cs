/*
 * Wraps the connection stream so that its first three bytes are checked once and, if they spell
 * ICY, replaced by HTTP/1.0 before the caller sees them. The first Read or ReadAsync pulls those
 * bytes into _head. Later reads hand out _head until it is used up and then pass straight through
 * to the inner stream. Writes, flushes and disposal go to the inner stream unchanged.
 */
using System.IO;

namespace SPlayer2.Model.Streaming;

/// <summary>
/// HttpClient の接続ストリームに挟むフィルター。
/// SHOUTcast の応答行「ICY 200 OK」の先頭を「HTTP/1.0」に置き換えて、HttpClient が受け付けるようにします。
/// それ以外の読み書きはそのまま通します。
/// </summary>
internal class ShortCastHandler : Stream
{
    private static readonly byte[] ICY = "ICY"u8.ToArray();
    private static readonly byte[] HTTP = "HTTP/1.0"u8.ToArray();

    private readonly Stream _stream;

    /// <summary>先頭を確認したあと、先に返すバイト列</summary>
    private byte[]? _head;
    private int _headOffset;

    public ShortCastHandler(Stream stream)
    {
        _stream = stream;
    }

    public override bool CanRead => _stream.CanRead;
    public override bool CanSeek => false;
    public override bool CanWrite => _stream.CanWrite;
    public override long Length => throw new NotSupportedException();
    public override long Position
    {
        get => throw new NotSupportedException();
        set => throw new NotSupportedException();
    }

    public override int Read(byte[] buffer, int offset, int count)
    {
        // Only the first call gets here. After SetHead, _head is never null again, even when it is
        // empty.
        if (_head == null)
        {
            byte[] head = new byte[ICY.Length];
            // With false, ReadAtLeast returns fewer bytes at the end of the stream instead of
            // throwing, so a short response is kept as it is.
            SetHead(head, _stream.ReadAtLeast(head, head.Length, false));
        }
        // A call that returns head bytes returns only those, and the inner stream is read on the
        // next call. Example: the status line ICY 200 OK comes out as HTTP/1.0 followed by the
        // unchanged rest, 200 OK.
        return ReadHead(buffer.AsSpan(offset, count)) ?? _stream.Read(buffer, offset, count);
    }

    public override async ValueTask<int> ReadAsync(Memory<byte> buffer, CancellationToken cancellationToken = default)
    {
        if (_head == null)
        {
            byte[] head = new byte[ICY.Length];
            SetHead(head, await _stream.ReadAtLeastAsync(head, head.Length, false, cancellationToken));
        }
        return ReadHead(buffer.Span) ?? await _stream.ReadAsync(buffer, cancellationToken);
    }

    public override Task<int> ReadAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken)
    {
        // Goes through the Memory overload so that both overloads share the head handling.
        return ReadAsync(buffer.AsMemory(offset, count), cancellationToken).AsTask();
    }

    /// <summary>
    /// 最初の 3 バイトが「ICY」なら「HTTP/1.0」に置き換えて、先に返すバイト列にします。
    /// </summary>
    private void SetHead(byte[] head, int read)
    {
        // Example: if the stream ends after IC, those two bytes become the head unchanged.
        _head = read == ICY.Length && head.AsSpan().SequenceEqual(ICY) ? HTTP : head[..read];
    }

    /// <summary>
    /// 先に返すバイト列が残っていれば写して、その数を返します。残っていなければ null です。
    /// </summary>
    private int? ReadHead(Span<byte> buffer)
    {
        if (_head == null || _headOffset >= _head.Length)
        {
            return null;
        }
        // A buffer smaller than the head gets part of it and the rest comes on the next calls.
        // Example: a 5-byte buffer takes HTTP/ and the next read takes 1.0.
        int count = Math.Min(buffer.Length, _head.Length - _headOffset);
        _head.AsSpan(_headOffset, count).CopyTo(buffer);
        _headOffset += count;
        return count;
    }

    public override void Write(byte[] buffer, int offset, int count) => _stream.Write(buffer, offset, count);
    public override ValueTask WriteAsync(ReadOnlyMemory<byte> buffer, CancellationToken cancellationToken = default) => _stream.WriteAsync(buffer, cancellationToken);
    public override Task WriteAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken) => _stream.WriteAsync(buffer, offset, count, cancellationToken);
    public override void Flush() => _stream.Flush();
    public override Task FlushAsync(CancellationToken cancellationToken) => _stream.FlushAsync(cancellationToken);
    public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();
    public override void SetLength(long value) => throw new NotSupportedException();

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            // Disposing the handler also disposes the wrapped stream.
            _stream.Dispose();
        }
        base.Dispose(disposing);
    }
}
