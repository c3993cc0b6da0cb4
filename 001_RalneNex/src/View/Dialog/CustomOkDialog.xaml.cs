/*
 * Code-behind for the OK message window; the constructor only loads the layout declared in its
 * XAML.
 */
using System.Windows;
using System.Windows.Threading;

#pragma warning disable CS0419
namespace RalneNex.View.Dialog;

/// <summary>
/// CustomOkDialog.xaml の相互作用ロジック
/// </summary>
public partial class CustomOkDialog : Window
{
    public CustomOkDialog() {
        InitializeComponent();
    }
}
