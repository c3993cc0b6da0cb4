namespace SPlayer2.Model.DataModel;

/// <summary>
/// 再生回数画面の TBL_MAIN 1 行
/// </summary>
internal class RowTblMainModel
{
    public string? ShaKey { get; set; }
    public string? Album { get; set; }
    public string? Artist { get; set; }
    public string? Title { get; set; }

    /// <summary>再生時間（秒）</summary>
    public long? PlayTime { get; set; }
    public long? PlayCount { get; set; }
    public DateTime UpdateDate { get; set; }
    public DateTime InsertDate { get; set; }
}
