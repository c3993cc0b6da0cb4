using System.Windows;

namespace SPlayer2.View
{
    /// <summary>
    /// InsertWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class InsertWindow : Window
    {
        public InsertWindow()
        {
            // InitializeComponent loads the XAML; named elements stay null until then.
            this.InitializeComponent();
        }
    }
}
