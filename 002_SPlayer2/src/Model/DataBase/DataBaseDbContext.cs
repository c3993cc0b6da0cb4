using Microsoft.EntityFrameworkCore;
using SPlayer2.Util;

namespace SPlayer2.Model.DataBase;

/// <summary>
/// 再生回数データベース（SQLite、DataBaseUtil.GetFilePath() の場所）。
/// テーブルは同梱の DataBase.db（雛形）にあり、次の定義で作られています。
/// <code>
/// CREATE TABLE TBL_MAIN (
///     SHA_Key    TEXT NOT NULL PRIMARY KEY,
///     Album      TEXT,
///     Artist     TEXT,
///     Title      TEXT,
///     PlayTime   INTEGER,
///     PlayCount  INTEGER,
///     UpdateDate TEXT NOT NULL,
///     InsertDate TEXT NOT NULL
/// );
/// CREATE TABLE TBL_FILEPATH (
///     SHA_Key      TEXT NOT NULL,
///     FilePath     TEXT NOT NULL,
///     LastPlayDate TEXT NOT NULL,
///     UpdateDate   TEXT NOT NULL,
///     InsertDate   TEXT NOT NULL,
///     PRIMARY KEY (SHA_Key, FilePath)
/// );
/// </code>
/// </summary>
internal class DataBaseDbContext : DbContext
{
    public DbSet<Row_TBL_MAIN> TBL_MAIN { get; set; } = null!;
    public DbSet<Row_TBL_FILEPATH> TBL_FILEPATH { get; set; } = null!;

    protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
    {
        optionsBuilder.UseSqlite($"Data Source={DataBaseUtil.GetFilePath()}");
    }
}
