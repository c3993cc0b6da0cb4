/*
 * Copies the ten history entries of a history list into the ten matching history properties of the
 * main window view model, so that the window can display them.
 */
using SPlayer2.Model.History;
using SPlayer2.ViewModel;

namespace SPlayer2.Control.Util
{
    /// <summary>
    /// 履歴ファイルに関するユーティリティ
    /// </summary>
    class HistoryUtil
    {
        /// <summary>
        /// 履歴情報を画面表示情報に変換する
        /// </summary>
        /// <param name="viewModel">メインウィンドウViewModel</param>
        /// <param name="list">履歴リスト</param>
        /// <remarks>
        /// 変換後の情報はViewModelの中に保存される。
        /// </remarks>
        public static void SetHistoris(MainWindowViewModel viewModel, HistoryList list)
        {
            // A null list leaves all ten view model properties unchanged.
            if (list != null)
            {
                // The out parameters come back in slot order, history0 through history9.
                list.SetHistoryModelToString(out HistoryModel history0,
                    out HistoryModel history1, out HistoryModel history2,
                    out HistoryModel history3, out HistoryModel history4,
                    out HistoryModel history5, out HistoryModel history6,
                    out HistoryModel history7, out HistoryModel history8,
                    out HistoryModel history9);
                // Each value goes to the property with the same index, keeping the list order in
                // the displayed slots.
                viewModel.History0 = history0;
                viewModel.History1 = history1;
                viewModel.History2 = history2;
                viewModel.History3 = history3;
                viewModel.History4 = history4;
                viewModel.History5 = history5;
                viewModel.History6 = history6;
                viewModel.History7 = history7;
                viewModel.History8 = history8;
                viewModel.History9 = history9;
            }
        }
    }
}
