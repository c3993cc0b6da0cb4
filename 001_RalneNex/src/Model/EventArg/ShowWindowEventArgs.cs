/*
 * Event data for showing a window backed by a view model. ShowWindow hands Data to the window's
 * controller before display and sets the owner only when HasOwner is true. It then shows the
 * window modally or modelessly, and assigns ViewModel last, so for a dialog ViewModel is set only
 * after the window closes.
 */
using System.Windows;
using RalneNex.ViewModel;

namespace RalneNex.Model.EventArg;

/// <summary>
/// ウィンドウ表示要求
/// </summary>
public class ShowWindowEventArgs(Type key, object? data, bool isDialog, bool hasOwner) : EventArgs
{
    public Type Key { get; } = key;
    public object? Data { get; } = data;
    public bool IsDialog { get; } = isDialog;
    public bool HasOwner { get; } = hasOwner;

    /// <summary>
    /// 表示したウィンドウのビューモデル(モーダルの場合は閉じた後の状態)
    /// </summary>
    public AbstractViewModel? ViewModel { get; set; }

    public void ShowWindow(Window win, Window owner)
    {
        // The window's DataContext must be an AbstractViewModel, or this cast throws.
        var vm = (AbstractViewModel)win.DataContext;
        if (Data != null)
        {
            vm.Controller.SetInitializeData(Data);
        }
        if (HasOwner)
        {
            win.Owner = owner;
        }
        if (IsDialog)
        {
            win.ShowDialog();
        }
        else
        {
            win.Show();
        }
        ViewModel = vm;
    }
}
