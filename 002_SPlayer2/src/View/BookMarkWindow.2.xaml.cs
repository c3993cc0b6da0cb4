using System.Windows;

namespace SPlayer2.View
{
    /// <summary>
    /// BookMarkWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class BookMarkWindow : Window
    {
        public BookMarkWindow()
        {
            // InitializeComponent loads the XAML; named elements stay null until then.
            this.InitializeComponent();
        }
    }
}
