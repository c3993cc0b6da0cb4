/*
 * Code-behind for a WPF window; the constructor only loads its markup-defined content.
 */
using System.Windows;

namespace SPlayer2.View.Effect;

public partial class EqualizerWindow : Window
{
    public EqualizerWindow()
    {
        InitializeComponent();
    }
}
