/*
 * Sets up a pause-effect window from PauseEffectArgs and closes it with the user's choice recorded
 * in IsOk. SetInitializeData copies the length, tick frequency and current position and loads
 * PauseEffectTime into SliderValue. OK is allowed only while that slider value is above zero, and
 * OK or cancel sets IsOk before raising the close event.
 */
using RalneNex.Controller;
using SPlayer2.Model.EffectWindowArg;
using SPlayer2.ViewModel.Effect;

namespace SPlayer2.Control.Effect
{
    /// <summary>
    /// 無音再生効果設定画面コントローラ
    /// </summary>
    internal class PauseEffectWindowController : AbstractController<PauseEffectWindowViewModel>
    {
        /// <summary>
        /// OKボタン押下時
        /// </summary>
        public void OkCommand()
        {
            // IsOk is set first so it already holds the outcome when the close event is raised.
            this.ViewModel.IsOk = true;
            this.RaiseCloseWindowEvent();
        }

        /// <summary>
        /// OKボタン押下時実行可能チェック
        /// </summary>
        public bool OkCommandCanExecute()
        {
            // A slider value of zero or below disables OK.
            if (this.ViewModel.SliderValue > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// キャンセルボタン押下時
        /// </summary>
        public void CancelCommand()
        {
            this.ViewModel.IsOk = false;
            this.RaiseCloseWindowEvent();
        }

        /// <summary>
        /// スライダー値変更時コマンド
        /// </summary>
        public static void SliderValueChangeCommand()
        {
        }

        public override void SetInitializeData(object data)
        {
            // Null or any other argument type skips all assignments.
            PauseEffectArgs args = data as PauseEffectArgs;
            if (args != null)
            {
                this.ViewModel.AudioLength = args.AudioLength;
                this.ViewModel.TickFrequency = args.TickFrequency;
                this.ViewModel.CurrentTick = args.CurrentPostion;
                this.ViewModel.SliderValue = args.PauseEffectTime;
            }
        }
    }
}
