namespace SPlayer2.Model.EffectWindowArg;

/// <summary>
/// 一時停止エフェクト設定画面へ渡す引数
/// </summary>
internal class PauseEffectArgs : AbstractEffectArgs
{
    /// <summary>一時停止の秒数</summary>
    public long PauseEffectTime { get; set; }
}
