using System.Windows;

namespace SPlayer2.View
{
    public partial class MainWindow : Window
    {
        #region ウィンドウ生成関略処理
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MainWindow() : base()
        {
            // Loads the XAML markup; named elements are unset before this call.
            InitializeComponent();
        }
        #endregion
    }
}
