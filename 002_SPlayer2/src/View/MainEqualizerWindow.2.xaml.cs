using System.Windows;

namespace SPlayer2.View
{
    public partial class MainEqualizerWindow : Window
    {
        #region ウィンドウ生成関略処理
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MainEqualizerWindow() : base()
        {
            // Loads the XAML markup; named elements are unset before this call.
            InitializeComponent();
        }
        #endregion

    }
}
