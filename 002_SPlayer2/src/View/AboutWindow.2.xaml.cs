using System.Windows;

namespace SPlayer2.View
{
    /// <summary>
    /// AboutWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class AboutWindow : Window
    {
        public AboutWindow()
        {
            // InitializeComponent loads the XAML; named elements stay null until then.
            this.InitializeComponent();
        }
    }
}
