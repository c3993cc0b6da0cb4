/*
 * Code-behind for the yes/no message window; the constructor only loads the layout declared in its
 * XAML.
 */
using System.Windows;
using System.Windows.Threading;

#pragma warning disable CS0419
namespace RalneNex.View.Dialog;

/// <summary>
/// CustomYesNoDialog.xaml の相互作用ロジック
/// </summary>
public partial class CustomYesNoDialog : Window
{
    public CustomYesNoDialog() {
        InitializeComponent();
    }
}
