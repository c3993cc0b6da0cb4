using RalneNex.ViewModel.Dialog;
using System.Windows;

namespace RalneNex.Controller.Dialog;

/// <summary>
/// カスタムダイアログコントローラ
/// で必要なコントローラクラス
/// </summary>
internal class CustomOkDialogController : AbstractController<CustomOkDialogViewModel>
{

    /// <summary>
    /// ContentRenderedコマンド
    /// </summary>
    public void ContentRenderedCommand()
    {
    }

    /// <summary>
    /// Okコマンド
    /// </summary>
    public void OkCommand()
    {
        // Closing is the only effect; no result is stored, since this dialog just acknowledges the
        // message.
        this.RaiseCloseWindowEvent();
    }
}


/// <summary>
/// カスタムYesNoダイアログ
/// で必要なコントローラクラス
/// </summary>
internal class CustomYesNoDialogController : AbstractController<CustomYesNoDialogViewModel>
{


    /// <summary>
    /// ContentRenderedコマンド
    /// </summary>
    public void ContentRenderedCommand()
    {
    }

    /// <summary>
    /// Yesコマンド
    /// </summary>
    public void YesCommand()
    {
        // The answer is set before the close event so whatever reacts to the window closing
        // already sees the choice in the view model.
        this.ViewModel.IsYes = true;
        this.RaiseCloseWindowEvent();
    }

    /// <summary>
    /// Noコマンド
    /// </summary>
    public void NoCommand()
    {
        // Assigned explicitly rather than left at its default, so the recorded answer always
        // matches the last button pressed.
        this.ViewModel.IsYes = false;
        this.RaiseCloseWindowEvent();
    }
}
