namespace SPlayer2.Model.EventArg;

/// <summary>
/// ストリーミングの曲名（StreamTitle）が変わった通知
/// </summary>
internal class ArtistTitleChangeEventArgs : EventArgs
{
    /// <summary>新しい曲名</summary>
    public string? ArtistTitle { get; set; }
}
