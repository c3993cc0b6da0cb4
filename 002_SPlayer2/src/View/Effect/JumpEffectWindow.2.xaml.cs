using System.Windows;

namespace SPlayer2.View.Effect
{
    public partial class JumpEffectWindow : Window
    {
        #region ウィンドウ生成関略処理
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public JumpEffectWindow() : base()
        {
            // Loads the XAML markup; named elements are unset before this call.
            InitializeComponent();
        }
        #endregion

    }
}
