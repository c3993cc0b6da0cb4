using System.Windows;

namespace SPlayer2.View.Effect
{
    public partial class EqualizerWindow : Window
    {
        #region ウィンドウ生成関略処理
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EqualizerWindow() : base()
        {
            // Loads the XAML markup; named elements are unset before this call.
            InitializeComponent();
        }
        #endregion

    }
}
