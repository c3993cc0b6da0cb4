/*
 * Pairs a language file's display label with its file path.
 */
namespace RalneNex.Model;

/// <summary>
/// 言語ファイル
/// </summary>
public class LanguageFileModel
{
    public string Label { get; set; } = string.Empty;
    public string FilePath { get; set; } = string.Empty;
}
