using RalneNex.Controller;
using SPlayer2.Model.EffectWindowArg;
using SPlayer2.ViewModel.Effect;

namespace SPlayer2.Control.Effect
{
	/// <summary>
	/// ジャンプ効果コントローラクラス
	/// </summary>
	class JumpEffectWindowController : AbstractController<JumpEffectWindowViewModel>
    {
        /// <summary>
        /// ジャンプ効果OKコマンド
        /// </summary>
        public void OkCommand()
		{
			// IsOk is set first so the value is already true when the close event is handled.
			ViewModel.IsOk = true;

			RaiseCloseWindowEvent();
		}

        /// <summary>
        /// ジャンプ効果OKコマンドを実行することができるか
        /// </summary>
        /// <returns></returns>
        public bool OkCommandCanExecute()
        {
            // A slider value of zero or below keeps OK disabled, so a confirmed jump always
            // carries a positive time.
            if (ViewModel.SliderValue > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// ジャンプ効果キャンセルコマンド
        /// </summary>
        public void CancelCommand()
		{
			ViewModel.IsOk = false;

			RaiseCloseWindowEvent();
		}

        /// <summary>
        /// 値が変更されたコマンド
        /// </summary>
		public static void SliderValueChangeCommand()
		{
		}

		/// <summary>
		/// Only JumpEffectArgs is accepted; other data leaves the length, position and slider
		/// untouched.
		/// </summary>
		public override void SetInitializeData(object data)
		{
			if (data is JumpEffectArgs jumpEffectArgs)
			{
				ViewModel.AudioLength = jumpEffectArgs.AudioLength;
				ViewModel.TickFrequency = jumpEffectArgs.TickFrequency;
				ViewModel.CurrentTick = jumpEffectArgs.CurrentPostion;
				// The stored jump time becomes the slider start, so an existing value of zero
				// opens with OK disabled.
				ViewModel.SliderValue = jumpEffectArgs.JumpEffectTime;
			}
		}
	}

}
