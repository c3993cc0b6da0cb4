namespace SPlayer2.Model.AudioCD;

/// <summary>
/// CDドライブ1台分の情報
/// </summary>
public class CdDriveModel
{
    /// <summary>ドライブレター（例: 'D'）</summary>
    public char DriveLetter { get; set; }

    /// <summary>ドライブ名（例: "D:\"）。一覧の表示文字列にも使う</summary>
    public string DriveName { get; set; } = string.Empty;
}
