/*
 * Fills a volume-effect view model from setup data and closes the window with the user's choice
 * recorded in IsOk. SetInitializeData copies the audio length, tick frequency, current position
 * and volume value, and OK or cancel each set IsOk before raising the close event.
 */
using RalneNex.Controller;
using SPlayer2.Model.EffectWindowArg;
using SPlayer2.ViewModel.Effect;

namespace SPlayer2.Control.Effect
{
    /// <summary>
    /// ボリューム効果設定画面コントローラ
    /// </summary>
    internal class VolumeEffectWindowController : AbstractController<VolumeEffectWindowViewModel>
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
        /// キャンセルボタン押下時
        /// </summary>
        public void CancelCommand()
        {
            this.ViewModel.IsOk = false;
            this.RaiseCloseWindowEvent();
        }

        public override void SetInitializeData(object data)
        {
            // Null or any other argument type leaves args null, so the view model keeps its
            // current values.
            VolumeEffectArgs args = data as VolumeEffectArgs;
            if (args != null)
            {
                this.ViewModel.AudioLength = args.AudioLength;
                this.ViewModel.TickFrequency = args.TickFrequency;
                this.ViewModel.CurrentTick = args.CurrentPostion;
                this.ViewModel.SliderValue = args.VolumeValue;
            }
        }
    }
}
