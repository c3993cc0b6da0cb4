/*
 * Shows database rows together with their file paths. On render it restores five DataGrid column
 * widths from settings and loads all main-table rows. Selecting a row loads that row's file paths
 * by its ShaKey, and deleting removes the row and reloads the table. Widths are written back to
 * settings and saved while the window closes, so the render and closing handlers make a round trip
 * through the same five setting strings.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Controls;
using RalneNex.Controller;
using RalneNex.Util;
using SPlayer2.Service;
using SPlayer2.Setting;
using SPlayer2.ViewModel;

namespace SPlayer2.Control
{
    internal class FavoriteListWindowController : AbstractController<FavoriteListWindowViewModel>
    {
        #region ウインドウイベント
        /// <summary>
        /// コンテント描画
        /// </summary>
        public async Task ContentRenderCommand()
        {
            var settingModel = SettingUtil<SettingModel>.GetInstance();
            // One converter handles both directions: strings saved by WindowClosingCommand are
            // parsed back here, and an empty or missing string means Auto width.
            var conv = new DataGridLengthConverter();

            // カラム幅を設定する
            if (string.IsNullOrEmpty(settingModel.Setting.FavoriteListAlbumWidth) == true)
            {
                ViewModel.DataGridAlbumWidth = DataGridLength.Auto;
            }
            else
            {
                // ConvertFromString returns object, so the result is cast to a nullable
                // DataGridLength before it is assigned.
                ViewModel.DataGridAlbumWidth = (DataGridLength?)conv.ConvertFromString(settingModel.Setting.FavoriteListAlbumWidth);
            }

            if (string.IsNullOrEmpty(settingModel.Setting.FavoriteListArtistWidth) == true)
            {
                ViewModel.DataGridArtistWidth = DataGridLength.Auto;
            }
            else
            {
                ViewModel.DataGridArtistWidth = (DataGridLength?)conv.ConvertFromString(settingModel.Setting.FavoriteListArtistWidth);
            }

            if (string.IsNullOrEmpty(settingModel.Setting.FavoriteListTitleWidth) == true)
            {
                ViewModel.DataGridTitleWidth = DataGridLength.Auto;
            }
            else
            {
                ViewModel.DataGridTitleWidth = (DataGridLength?)conv.ConvertFromString(settingModel.Setting.FavoriteListTitleWidth);
            }

            if (string.IsNullOrEmpty(settingModel.Setting.FavoriteListPlayTimeWidth) == true)
            {
                ViewModel.DataGridPlayTimeWidth = DataGridLength.Auto;
            }
            else
            {
                ViewModel.DataGridPlayTimeWidth = (DataGridLength?)conv.ConvertFromString(settingModel.Setting.FavoriteListPlayTimeWidth);
            }

            if (string.IsNullOrEmpty(settingModel.Setting.FavoriteListPlayCountWidth) == true)
            {
                ViewModel.DataGridPlayCountWidth = DataGridLength.Auto;
            }
            else
            {
                ViewModel.DataGridPlayCountWidth = (DataGridLength?)conv.ConvertFromString(settingModel.Setting.FavoriteListPlayCountWidth);
            }


            // テーブル情報を取得する
            var msm = await DataBaseAccessService.Instance.GetAllMainRow();

            // Rows are assigned only after the awaited database read completes, after the column
            // widths have been set.
            ViewModel.TableMain = msm;
        }
        #endregion

        #region コマンドイベント

        /// <summary>
        /// 選択変更時コマンドハンドラ
        /// </summary>
        public async Task SelectedChangeRowCommand()
        {
            var dbService = DataBaseAccessService.Instance;

            var mainRow = ViewModel.SelectedMainTableRow;
            // A null row, or one without a ShaKey, clears the path table instead of querying, so
            // the lower grid never keeps paths from an earlier selection.
            if (mainRow != null && mainRow.ShaKey != null)
            {
                // ファイルパスリスト再取得
                var files = await dbService.GetFilePaths(mainRow.ShaKey);
                ViewModel.TableFilePath = files;
            }
            else
            {
                ViewModel.TableFilePath = null;
            }
        }

        /// <summary>
        /// OKボタン押下時コマンドハンドラ
        /// </summary>
        public void OkCommand()
        {
            RaiseCloseWindowEvent();
        }

        /// <summary>
        /// 行削除ボタン押下時コマンドハンドラ
        /// </summary>
        public async Task DeleteTableRowCommand()
        {
            var dbService = DataBaseAccessService.Instance;

            var mainRow = ViewModel.SelectedMainTableRow;
            if (mainRow != null && mainRow.ShaKey != null)
            {
                // After deleting, the main table is read again rather than edited in place.
                await dbService.DeleteRow(mainRow.ShaKey);

                // テーブル情報を更新する
                var msm = await dbService.GetAllMainRow();

                ViewModel.TableMain = msm;

                // The path table is cleared because the row it belonged to is gone.
                ViewModel.TableFilePath = null;
            }
        }

        /// <summary>
        /// ウインドウクローズ中時コマンドハンドラ
        /// </summary>
        public void WindowClosingCommand()
        {
            // Width changes persist only through this handler; SaveSetting is called once, after
            // all five values are set.
            var settingModel = SettingUtil<SettingModel>.GetInstance();
            var conv = new DataGridLengthConverter();

            // カラム幅を保存
            settingModel.Setting.FavoriteListAlbumWidth = conv.ConvertToString(ViewModel.DataGridAlbumWidth);
            settingModel.Setting.FavoriteListArtistWidth = conv.ConvertToString(ViewModel.DataGridArtistWidth);
            settingModel.Setting.FavoriteListTitleWidth = conv.ConvertToString(ViewModel.DataGridTitleWidth);
            settingModel.Setting.FavoriteListPlayTimeWidth = conv.ConvertToString(ViewModel.DataGridPlayTimeWidth);
            settingModel.Setting.FavoriteListPlayCountWidth = conv.ConvertToString(ViewModel.DataGridPlayCountWidth);

            settingModel.SaveSetting();
        }

        #endregion
    }
}
