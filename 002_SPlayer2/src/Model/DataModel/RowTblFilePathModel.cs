namespace SPlayer2.Model.DataModel;

/// <summary>
/// 再生回数画面の TBL_FILEPATH 1 行
/// </summary>
internal class RowTblFilePathModel
{
    public string? ShaKey { get; set; }
    public string? FilePath { get; set; }
    public DateTime LastPlayDate { get; set; }
    public DateTime UpdateDate { get; set; }
    public DateTime InsertDate { get; set; }
}
