using SPlayer2.Model.EqualizerData;

namespace SPlayer2.Model.EffectWindowArg;

/// <summary>
/// イコライザー設定画面（エフェクト・メイン）へ渡す引数
/// </summary>
internal class EqualizerEffectArgs : AbstractEffectArgs
{
    /// <summary>初期値</summary>
    public EqualizerBandModel? Equalizer { get; set; }

    /// <summary>メインイコライザーが有効かどうか（メイン画面のみ）</summary>
    public bool IsEnabledEqualizer { get; set; }
}
