using SPlayer2.Model.EqualizerData;

namespace SPlayer2.Model.EventArg;

/// <summary>
/// イコライザーが変わった通知
/// </summary>
internal class EqualizerChangedEventArgs : EventArgs
{
    /// <summary>
    /// 変更元（Sender: エフェクトによる変更、Other: メインイコライザーなどそれ以外）
    /// </summary>
    public enum EqualizerIF
    {
        Sender,
        Other
    }

    /// <summary>変更元</summary>
    public EqualizerIF Setting { get; set; }

    /// <summary>新しいイコライザー</summary>
    public EqualizerBandModel? NewValue { get; set; }
}
