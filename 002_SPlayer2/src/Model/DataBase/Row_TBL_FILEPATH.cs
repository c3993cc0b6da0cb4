using Microsoft.EntityFrameworkCore;

namespace SPlayer2.Model.DataBase;

/// <summary>
/// TBL_FILEPATH：曲が置かれていたファイルパス（小文字）
/// </summary>
[PrimaryKey(nameof(SHA_Key), nameof(FilePath))]
internal class Row_TBL_FILEPATH
{
    public string SHA_Key { get; set; } = string.Empty;
    public string FilePath { get; set; } = string.Empty;
    public DateTime LastPlayDate { get; set; }
    public DateTime UpdateDate { get; set; }
    public DateTime InsertDate { get; set; }
}
