namespace SPlayer2.Model.EffectWindowArg;

/// <summary>
/// 音量エフェクト設定画面へ渡す引数
/// </summary>
internal class VolumeEffectArgs : AbstractEffectArgs
{
    /// <summary>音量</summary>
    public double VolumeValue { get; set; }
}
