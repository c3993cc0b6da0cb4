namespace SPlayer2.Model.EventArg;

/// <summary>
/// ストリーミングのバッファ量の通知
/// </summary>
internal class BufferingEventArgs : EventArgs
{
    /// <summary>バッファの大きさ（秒）</summary>
    public int BufferSize { get; set; }

    /// <summary>バッファ済みの量（秒）</summary>
    public double CurrentSize { get; set; }

    /// <summary>バッファ済みの割合（0～100）</summary>
    public double Percent => CurrentSize / BufferSize * 100;
}
