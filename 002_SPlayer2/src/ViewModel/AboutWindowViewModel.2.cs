using RalneNex;
using RalneNex.Model.AttributeModel;
using RalneNex.ViewModel;
using SPlayer2.Model;
using SPlayer2.View;
using System.Collections.Generic;
using System.Windows.Input;

namespace SPlayer2.ViewModel
{
    class AboutWindowViewModel : AbstractViewModel
    {
        /// <summary>
        /// ウィンドウ表示後に一度だけ呼び出される。コマンド用
        /// </summary>
        public ICommand ContentRenderedCommand { get; set; }

        /// <summary>
        /// Command properties have public setters and stay null until something assigns them.
        /// </summary>
        public ICommand SelectionChangedCommand { get; set; }

        public ICommand GotoJalvaZaCommand { get; set; }

        public ICommand OkCommand { get; set; }

        #region DependencyProperty

        /// <summary>
        /// ライセンス情報の一覧
        /// </summary>
        [DependencyProperty]
        public List<LicenseItem> LicanseDatas { get { return GetPropertyValue<List<LicenseItem>>(); } set { SetPropertyValue(value); } }

        /// <summary>
        /// 現在選択されているライセンス情報
        /// </summary>
        [DependencyProperty]
        public LicenseItem SelectedItem { get { return GetPropertyValue<LicenseItem>(); } set { SetPropertyValue(value); } }

        [DependencyProperty]
        public string VersionText { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }

        [DependencyProperty]
        public string CopyRightText { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }

        #endregion
    }
}
