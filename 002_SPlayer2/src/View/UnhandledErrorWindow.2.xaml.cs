using System.Windows;

namespace SPlayer2.View
{
    /// <summary>
    /// UnhandledErrorWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class UnhandledErrorWindow : Window
    {
        public UnhandledErrorWindow()
        {
            // InitializeComponent loads the XAML; named elements stay null until then.
            this.InitializeComponent();
        }
    }
}
