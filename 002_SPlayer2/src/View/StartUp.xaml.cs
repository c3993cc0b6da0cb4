/*
 * Code-behind for a WPF window; the constructor only loads its markup-defined content.
 */
using System.Windows;

namespace SPlayer2.View;

public partial class StartUp : Window
{
    public StartUp()
    {
        InitializeComponent();
    }
}
