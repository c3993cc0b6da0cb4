using System.Windows;

namespace SPlayer2.View
{
    public partial class CdWindow : Window
    {
        #region ウィンドウ生成関略処理
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CdWindow() : base()
        {
            // Loads the XAML markup; named elements are unset before this call.
            InitializeComponent();
        }
        #endregion

    }
}
