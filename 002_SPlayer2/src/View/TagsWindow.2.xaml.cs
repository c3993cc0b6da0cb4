using System.Windows;

namespace SPlayer2.View
{
    /// <summary>
    /// TagsWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class TagsWindow : Window
    {
        public TagsWindow()
        {
            // InitializeComponent loads the XAML; named elements stay null until then.
            this.InitializeComponent();
        }
    }
}
