namespace SPlayer2.Model.EffectWindowArg;

/// <summary>
/// エフェクト設定画面へ渡す引数の共通部分（単位は Ticks）
/// </summary>
internal abstract class AbstractEffectArgs
{
    /// <summary>曲の長さ</summary>
    public double AudioLength { get; set; }

    /// <summary>エフェクトの位置</summary>
    public double CurrentPostion { get; set; }

    /// <summary>スライダーの目盛り間隔</summary>
    public double TickFrequency { get; set; }
}
