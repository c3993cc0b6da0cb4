using System.ComponentModel.DataAnnotations;

namespace SPlayer2.Model.DataBase;

/// <summary>
/// TBL_MAIN：曲（ファイル内容の SHA）ごとの再生回数
/// </summary>
internal class Row_TBL_MAIN
{
    [Key]
    public string SHA_Key { get; set; } = string.Empty;
    public string? Album { get; set; }
    public string? Artist { get; set; }
    public string? Title { get; set; }

    /// <summary>再生時間（秒）</summary>
    public long? PlayTime { get; set; }
    public long? PlayCount { get; set; }
    public DateTime UpdateDate { get; set; }
    public DateTime InsertDate { get; set; }
}
