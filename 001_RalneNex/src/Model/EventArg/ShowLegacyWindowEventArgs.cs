/*
 * Event data for showing a window that has no view model. The handler builds the window for Key
 * from Args, and ShowWindow sets its owner, records it in Gui and shows it modelessly.
 */
using System.Windows;

namespace RalneNex.Model.EventArg;

/// <summary>
/// ビューモデルを持たないウィンドウの表示要求
/// </summary>
public class ShowLegacyWindowEventArgs(Type key, params object?[] args) : EventArgs
{
    public Type Key { get; } = key;
    public List<object?> Args { get; } = [.. args];
    public Window? Gui { get; set; }

    public void ShowWindow(Window win, Window owner)
    {
        win.Owner = owner;
        Gui = win;
        win.Show();
    }
}
