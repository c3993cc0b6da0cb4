using System.Windows;

namespace SPlayer2.View
{
    /// <summary>
    /// ProcessRateWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class ProcessRateWindow : Window
    {
        public ProcessRateWindow()
        {
            // InitializeComponent loads the XAML; named elements stay null until then.
            this.InitializeComponent();
        }
    }
}
