namespace SPlayer2.Model.EffectWindowArg;

/// <summary>
/// バランスエフェクト設定画面へ渡す引数
/// </summary>
internal class BalanceEffectArgs : AbstractEffectArgs
{
    /// <summary>パン（-1 ～ 1）</summary>
    public double PanValue { get; set; }
}
