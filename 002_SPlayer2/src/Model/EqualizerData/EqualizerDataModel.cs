namespace SPlayer2.Model.EqualizerData;

/// <summary>
/// イコライザーのプリセット（*.eqd）。各バンド 0～60、30 が 0 dB です。
/// </summary>
public class EqualizerDataModel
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
