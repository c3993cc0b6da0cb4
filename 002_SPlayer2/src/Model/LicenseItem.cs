/*
 * One license row for the version-information screen; its string properties default to empty
 * rather than null.
 */
namespace SPlayer2.Model;

/// <summary>
/// バージョン情報画面に表示するライセンス 1 件
/// </summary>
internal class LicenseItem
{
    public string SoftwareName { get; set; } = string.Empty;
    public string LicenseType { get; set; } = string.Empty;
    public string LicenseText { get; set; } = string.Empty;
    public bool IsSelected { get; set; }
}
