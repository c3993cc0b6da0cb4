using System.Windows;

namespace SPlayer2.View
{
    /// <summary>
    /// FavoriteListWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class FavoriteListWindow : Window
    {
        public FavoriteListWindow()
        {
            // InitializeComponent loads the XAML; named elements stay null until then.
            this.InitializeComponent();
        }
    }
}
