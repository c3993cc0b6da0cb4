using RalneNex.Controller;
using SPlayer2.Model.EffectWindowArg;
using SPlayer2.ViewModel.Effect;

namespace SPlayer2.Control.Effect
{
	/// <summary>
	/// ポーズ効果コントローラクラス
	/// </summary>
	class PauseEffectWindowController : AbstractController<PauseEffectWindowViewModel>
    {

        /// <summary>
        /// ポーズ効果OKコマンド
        /// </summary>
        public void OkCommand()
		{
			// IsOk is set first so the value is already true when the close event is handled.
			ViewModel.IsOk = true;

			RaiseCloseWindowEvent();
		}

        /// <summary>
        /// ポーズ効果OKコマンドを実行することができるか
        /// </summary>
        /// <returns></returns>
        public bool OkCommandCanExecute()
        {
            // A slider value of zero or below keeps OK disabled, so a confirmed pause always
            // carries a positive time.
            if (ViewModel.SliderValue > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// ポーズ効果キャンセルコマンド
        /// </summary>
        public void CancelCommand()
		{
			ViewModel.IsOk = false;

			RaiseCloseWindowEvent();
		}

        /// <summary>
        /// 値が変更された時のコマンド
        /// </summary>
		public static void SliderValueChangeCommand()
		{
		}

		/// <summary>
		/// Only PauseEffectArgs is accepted; other data leaves the length, position and slider
		/// untouched.
		/// </summary>
		public override void SetInitializeData(object data)
		{
			if (data is PauseEffectArgs pauseEffectArgs)
			{
				ViewModel.AudioLength = pauseEffectArgs.AudioLength;
				ViewModel.TickFrequency = pauseEffectArgs.TickFrequency;
				ViewModel.CurrentTick = pauseEffectArgs.CurrentPostion;
				// The stored pause time becomes the slider start, so an existing value of zero
				// opens with OK disabled.
				ViewModel.SliderValue = pauseEffectArgs.PauseEffectTime;
			}
		}
	}

}
