using System.Windows;

namespace SPlayer2.View
{
    /// <summary>
    /// MusicInfoWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MusicInfoWindow : Window
    {
        public MusicInfoWindow()
        {
            // InitializeComponent loads the XAML; named elements stay null until then.
            this.InitializeComponent();
        }
    }
}
