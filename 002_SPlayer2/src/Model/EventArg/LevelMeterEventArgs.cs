namespace SPlayer2.Model.EventArg;

/// <summary>
/// レベルメーターの通知
/// </summary>
internal class LevelMeterEventArgs : EventArgs
{
    /// <summary>チャンネルごとのピーク(0～1)</summary>
    public float[]? Meters { get; init; }
}
