namespace RalneNex.Model.EventArg;

/// <summary>
/// ウィンドウを閉じる要求(ReturnValue はモーダル時の DialogResult)
/// </summary>
public class CloseWindowEventArgs : EventArgs
{
    public bool? ReturnValue { get; set; }
}
