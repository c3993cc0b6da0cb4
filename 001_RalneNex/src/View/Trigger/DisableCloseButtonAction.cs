/*
 * Greys out the Close command in the attached window's system menu through user32, which also
 * disables the title-bar close button.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using Microsoft.Xaml.Behaviors;


namespace RalneNex.View.Trigger;
public partial class DisableCloseButtonAction : TriggerAction<Window>
{
    [DllImport("user32.dll", ExactSpelling = true) ]
    private static extern nint EnableMenuItem(nint hMenu, uint wIDEnableItem, MenuFlags wEnable);

    [LibraryImport("user32.dll")]
    [UnmanagedCallConv(CallConvs = new[] { typeof(CallConvStdcall) })]
    private static partial nint GetSystemMenu(nint hWnd, [MarshalAs(UnmanagedType.Bool)] bool bRevert);

    private enum MenuFlags : uint
    {
        MF_ENABLED = 0x00,
        MF_GRAYED = 0x01,
        MF_DISABLED = 0x02,
    }
    /// <summary>
    /// The Close command ID; no MF_BYPOSITION flag is passed, so EnableMenuItem finds the item by
    /// this ID.
    /// </summary>
    private const uint SC_CLOSE = 0xF060;

    protected override void Invoke(object? parameter) {
        bool enable = false;

        // This is null until the window has a native handle, and in that case the action does
        // nothing.
        var hwndSource = PresentationSource.FromVisual(AssociatedObject!) as HwndSource;
        if (hwndSource is not null) {
            // With bRevert false, this returns the window's own editable copy of the menu instead
            // of resetting it.
            var hMenu = GetSystemMenu(hwndSource.Handle, false);
            if (enable) {
                EnableMenuItem(hMenu, SC_CLOSE, MenuFlags.MF_ENABLED);
            } else {
                EnableMenuItem(hMenu, SC_CLOSE, MenuFlags.MF_GRAYED);
            }
        }
    }
}
