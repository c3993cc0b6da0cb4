/*
 * Holds the state of a progress window: the bar value, the indeterminate flag, the message text
 * and whether the cancel button is enabled, plus commands for initialization, rendering and
 * cancel. The nested delegates let running work drive that window. SetState receives one callback
 * for each setting, a close callback and a getter for a CancellationToken, and returns a Task that
 * can be awaited. TokenSource and ProgressStatus are plain properties, not marked
 * DependencyProperty.
 */
using RalneNex.Model.AttributeModel;
using RalneNex.ViewModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;

namespace SPlayer2.ViewModel
{
  internal class ProcessRateWindowViewModel : AbstractViewModel
  {
    /// <summary>
    /// Work receives its window controls only as these six callbacks in this order, so changing the
    /// parameter list changes every method assigned to ProgressStatus.
    /// </summary>
    public delegate Task SetState(SetIsIndeterminate SetIsIndeterminate, SetProgressValue CurrentValue,
                                  SetMessage MessageValue, SetClose Close,
                                  GetCancelStatus GetCancel, SetIsEnabledCancelButton IsEnabledCancelButton);

    public delegate void SetIsIndeterminate(bool IsIndeterminate);
    public delegate void SetProgressValue(double Value);
    public delegate void SetMessage(string Value);
    public delegate void SetClose();
    /// <summary>
    /// Returns a token rather than a bool, so work can pass it on to awaited calls or check
    /// IsCancellationRequested on it.
    /// </summary>
    public delegate CancellationToken GetCancelStatus();
    public delegate void SetIsEnabledCancelButton(bool IsEnabled);

    /// <summary>
    /// ウィンドウが初期化されたときのイベント用のコマンド. 
    /// </summary>
    public ICommand? InitializedCommand { get; set; }
    /// <summary>
    /// ウィンドウがロードされたときのイベント用のコマンド. 
    /// </summary>
    public ICommand? ContentRenderedCommand { get; set; }
    /// <summary>
    /// 取消ボタンがクリックされたときのコマンド. 
    /// </summary>
    public ICommand? CancelCommand { get; set; }

    /// <summary>
    /// プログレスバーの値. 
    /// </summary>
    [DependencyProperty]
    public double ProcessValue
    {
      get => GetPropertyValue<double>(nameof(ProcessValue));
      set => SetPropertyValue(value, nameof(ProcessValue));
    }
    /// <summary>
    /// プログレスバーが不定の進行状態かどうか. 
    /// </summary>
    [DependencyProperty]
    public bool IsIndeterminate
    {
      get => GetPropertyValue<bool>(nameof(IsIndeterminate));
      set => SetPropertyValue(value, nameof(IsIndeterminate));
    }
    /// <summary>
    /// 文字列にバインドさせることでメッセージを表示する. 
    /// </summary>
    [DependencyProperty]
    public string MessageText
    {
      get => GetPropertyValue<string>(nameof(MessageText));
      set => SetPropertyValue(value, nameof(MessageText));
    }
    /// <summary>
    /// 取消ボタンの有効状態. 
    /// </summary>
    [DependencyProperty]
    public bool IsEnabledCancelButton
    {
      get => GetPropertyValue<bool>(nameof(IsEnabledCancelButton));
      set => SetPropertyValue(value, nameof(IsEnabledCancelButton));
    }
    /// <summary>
    /// キャンセルトークンソース（処理を中断するために使用する）. 
    /// </summary>
    public CancellationTokenSource? TokenSource { get; set; }
    /// <summary>
    /// 状態を登録する. 
    /// </summary>
    public SetState? ProgressStatus { get; set; }
  }
}
