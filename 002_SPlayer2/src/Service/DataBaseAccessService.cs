/*
 * Keeps play statistics in two tables through one Entity Framework context, owned by a lazily
 * created singleton. TBL_MAIN holds one row per SHA key with tag data, play count and dates.
 * TBL_FILEPATH holds the lowercased file paths seen for a key, each with its last play date.
 * UpdateCount records a play: it bumps or creates the main row, then adds or touches the file-path
 * row. Reads map entity rows into model objects; DeleteRow and AllClear remove file-path rows
 * before main rows and commit both in one save.
 */
using Microsoft.EntityFrameworkCore;
using SPlayer2.Model;
using SPlayer2.Model.DataBase;
using SPlayer2.Model.DataModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

namespace SPlayer2.Service
{
    /// <summary>
    /// 統計データ 参照追加/参照更新/DB物理削除 時のデータベースアクセスを支援するサービスクラス
    /// </summary>
    internal class DataBaseAccessService
    {
        /// <summary>
        /// 参照カウントに足しこむ数 (==1)
        /// 毎回新規に検索するのでintとする
        /// </summary>
        private const int COUNT_UP_ONE = 1;

        #region Singleton
        /// <summary>
        /// シングルトンインスタンス
        /// </summary>
        public static DataBaseAccessService Instance
        {
            get
            {
                // Created on first access and reused afterwards, so every caller works against the
                // same context and change tracker.
                return _instance ??= new DataBaseAccessService();
            }
        }
        private static DataBaseAccessService _instance;
        #endregion


        #region Private Helpers
        /// <summary>
        /// 初期化
        /// </summary>
        private DataBaseAccessService()
        {
        }
        /// <summary>
        /// One context lives as long as the singleton, so entities loaded by one call stay tracked
        /// and are seen by later calls.
        /// </summary>
        private readonly DataBaseDbContext _context = new();
        #endregion


        #region Public Method

        /// <summary>
        /// [DBアクセス] 状態確認用
        /// TBL_MAIN DBに登録されている行数分要素を持つ一次元配列を返す
        /// </summary>
        /// <returns></returns>
        public async Task<List<RowTblMainModel>> GetAllMainRow()
        {
            // Loads every TBL_MAIN row and copies each into a RowTblMainModel, so callers never
            // hold the tracked entities.
            var rows = await _context.TBL_MAIN.ToListAsync();
            List<RowTblMainModel> retValue = [];
            foreach (var r in rows)
            {
                RowTblMainModel ret = new()
                {
                    ShaKey = r.SHA_Key,
                    Album = r.Album,
                    Artist = r.Artist,
                    Title = r.Title,
                    PlayTime = r.PlayTime,
                    PlayCount = r.PlayCount,
                    UpdateDate = r.UpdateDate,
                    InsertDate = r.InsertDate
                };
                retValue.Add(ret);
            }
            return retValue;
        }

        /// <summary>
        /// 引数で指定した物理行を削除する
        /// </summary>
        /// <param name="ShaKey"></param>
        /// <returns></returns>
        public async Task DeleteRow(string ShaKey)
        {
            // File-path rows and main rows for the key are only marked for removal here; the
            // single SaveChangesAsync below deletes both sets together.
            var filePathRows = await _context.TBL_FILEPATH.Where(x => x.SHA_Key == ShaKey).ToListAsync();
            _context.RemoveRange(filePathRows);
            var mainRows = await _context.TBL_MAIN.Where(x => x.SHA_Key == ShaKey).ToListAsync();
            _context.RemoveRange(mainRows);
            await _context.SaveChangesAsync();
        }

        /// <summary>
        /// リソースファイルパスから参照数を返す
        /// </summary>
        /// <param name="ShaKey"></param>
        /// <returns></returns>
        public async Task<long> GetCount(string ShaKey)
        {
            // Returns 0 both when no row has the key and when its PlayCount is null, so callers
            // cannot tell the two cases apart.
            var result = await _context.TBL_MAIN.FirstOrDefaultAsync(x => x.SHA_Key == ShaKey);
            if (result != null)
            {
                if (result.PlayCount.HasValue)
                {
                    return result.PlayCount.Value;
                }
                return 0;
            }
            return 0;
        }

        /// <summary>
        /// リソースファイルパスから参照数を追加し、参照数を返す
        /// </summary>
        /// <param name="ShaKey"></param>
        /// <returns></returns>
        public async Task<long> UpdateCount(string ShaKey,
            string FilePath,
            string Album,
            string Artist,
            string Title,
            long? PlayTime)
        {
            // One timestamp is taken up front so UpdateDate, InsertDate and LastPlayDate written
            // in this call are all equal.
            DateTime now = DateTime.Now;
            // SHA_KEY存在チェック/TBL_MAIN更新
            var mainRow = await _context.TBL_MAIN.FirstOrDefaultAsync(x => x.SHA_Key == ShaKey);
            long ret;
            if (mainRow != null)
            {
                // タグ情報/参照日付更新
                mainRow.Album = Album;
                mainRow.Artist = Artist;
                mainRow.Title = Title;
                // Existing rows get new tag values and a count one higher, but PlayTime is left as
                // first stored.
                mainRow.PlayCount = mainRow.PlayCount + COUNT_UP_ONE;
                mainRow.UpdateDate = now;
                await _context.SaveChangesAsync();
                // The returned count comes from this main-row step, for example 4 after a row that
                // held 3, not from the file-path step.
                ret = mainRow.PlayCount.GetValueOrDefault();
            }
            else
            {
                // TBL_MAIN新規登録
                var newRow = new Row_TBL_MAIN()
                {
                    SHA_Key = ShaKey,
                    Album = Album,
                    Artist = Artist,
                    Title = Title,
                    PlayTime = PlayTime,
                    PlayCount = 1,
                    UpdateDate = now,
                    InsertDate = now
                };
                // A key seen for the first time starts at PlayCount 1, and this save commits it
                // before the file-path table is touched.
                _context.TBL_MAIN.Add(newRow);
                await _context.SaveChangesAsync();
                ret = newRow.PlayCount.GetValueOrDefault();
            }

            // SHA_KEY有効性チェック/TBL_FILEPATH更新
            var lowerFilePath = FilePath.ToLower();
            // A key can own several file-path rows, one for each distinct lowercased path it was
            // played from.
            var filePathRow = await _context.TBL_FILEPATH.FirstOrDefaultAsync(x => x.SHA_Key == ShaKey && x.FilePath == lowerFilePath);
            if (filePathRow == null)
            {
                // TBL_FILEPATH新規登録 (TBL_MAINのSHA_KEYは存在している）
                var newRow = new Row_TBL_FILEPATH()
                {
                    SHA_Key = ShaKey,
                    FilePath = lowerFilePath,
                    LastPlayDate = now,
                    UpdateDate = now,
                    InsertDate = now
                };
                _context.TBL_FILEPATH.Add(newRow);
                await _context.SaveChangesAsync();
            }
            else
            {
                // TBL_FILEPATH参照日付更新 (TBL_MAINのSHA_KEYは存在している）
                filePathRow.LastPlayDate = now;
                filePathRow.UpdateDate = now;
                await _context.SaveChangesAsync();
            }
            return ret;
        }

        /// <summary>
        /// 全データベースレコードを物理削除、※完全にパージして　ファイル最適化するわけではない
        /// </summary>
        public void AllClear()
        {
            // Enumerating each DbSet loads all rows into the context before removing them; file
            // paths go first, and one SaveChanges deletes everything.
            _context.TBL_FILEPATH.RemoveRange(_context.TBL_FILEPATH);
            _context.TBL_MAIN.RemoveRange(_context.TBL_MAIN);
            _context.SaveChanges();
        }

        /// <summary>
        /// 引数で必要なデータを取得して全行数分巡回して返す
        /// </summary>
        /// <param name="ShaKey">sha1化した文字列</param>
        /// <returns></returns>
        public async Task<List<RowTblFilePathModel>> GetFilePaths(string ShaKey)
        {
            List<RowTblFilePathModel> rets = [];
            // The key in each result is copied from the argument; an unknown key yields an empty
            // list.
            var rows = await _context.TBL_FILEPATH.Where(x => x.SHA_Key == ShaKey).ToListAsync();
            if (rows != null)
            {
                foreach (var row in rows)
                {
                    if (row != null)
                    {
                        RowTblFilePathModel ret = new()
                        {
                            ShaKey = ShaKey,
                            FilePath = row.FilePath,
                            LastPlayDate = row.LastPlayDate,
                            UpdateDate = row.UpdateDate,
                            InsertDate = row.InsertDate
                        };
                        rets.Add(ret);
                    }
                }
            }
            return rets;
        }

        #endregion
    }
}
