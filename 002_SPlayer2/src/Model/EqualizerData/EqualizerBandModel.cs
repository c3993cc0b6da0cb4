namespace SPlayer2.Model.EqualizerData;

/// <summary>
/// 10 バンドのイコライザー（各バンドのゲイン、dB、-12～12）。new() はフラットです。
/// </summary>
public class EqualizerBandModel
{
    public double H70 { get; set; }
    public double H180 { get; set; }
    public double H320 { get; set; }
    public double H600 { get; set; }
    public double H1K { get; set; }
    public double H3K { get; set; }
    public double H6K { get; set; }
    public double H12K { get; set; }
    public double H14K { get; set; }
    public double H16K { get; set; }
}
