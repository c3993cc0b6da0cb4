using System.Windows;

namespace SPlayer2.View
{
    /// <summary>
    /// StartUp.xaml の相互作用ロジック
    /// </summary>
    public partial class StartUp : Window
    {
        public StartUp()
        {
            // InitializeComponent loads the XAML; named elements stay null until then.
            this.InitializeComponent();
        }
    }
}
