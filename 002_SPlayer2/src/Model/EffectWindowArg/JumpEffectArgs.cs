namespace SPlayer2.Model.EffectWindowArg;

/// <summary>
/// ジャンプエフェクト設定画面へ渡す引数
/// </summary>
internal class JumpEffectArgs : AbstractEffectArgs
{
    /// <summary>ジャンプ先</summary>
    public long JumpEffectTime { get; set; }
}
