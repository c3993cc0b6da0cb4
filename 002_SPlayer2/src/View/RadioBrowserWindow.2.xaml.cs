using System.Windows;

namespace SPlayer2.View
{
    /// <summary>
    /// RadioBrowserWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class RadioBrowserWindow : Window
    {
        public RadioBrowserWindow()
        {
            // InitializeComponent loads the XAML; named elements stay null until then.
            this.InitializeComponent();
        }
    }
}
