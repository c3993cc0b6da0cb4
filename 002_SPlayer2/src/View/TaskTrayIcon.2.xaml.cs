using System.Windows;

namespace SPlayer2.View
{
    /// <summary>
    /// TaskTrayIcon.xaml の相互作用ロジック
    /// </summary>
    public partial class TaskTrayIcon : Window
    {
        public TaskTrayIcon()
        {
            // InitializeComponent loads the XAML; named elements stay null until then.
            this.InitializeComponent();
        }
    }
}
