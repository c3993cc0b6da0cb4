/*
 * Code-behind for a WPF window; the constructor only loads its markup-defined content.
 */
using System.Windows;

namespace SPlayer2.View;

public partial class CdWindow : Window
{
	public CdWindow()
	{
		this.InitializeComponent();
	}
}
