using RalneNex.Controller;
using SPlayer2.Model.EffectWindowArg;
using SPlayer2.ViewModel.Effect;

namespace SPlayer2.Control.Effect
{
	/// <summary>
	/// ボリューム効果コントローラクラス
	/// </summary>
	class VolumeEffectWindowController : AbstractController<VolumeEffectWindowViewModel>
    {

        /// <summary>
        /// ボリューム効果OKコマンド
        /// </summary>
        public void OkCommand()
		{
			// IsOk is set before the close event so the caller reads the confirmed state; OK has
			// no enable check here.
			ViewModel.IsOk = true;

			RaiseCloseWindowEvent();
		}

        /// <summary>
        /// ボリューム効果キャンセルコマンド
        /// </summary>
        public void CancelCommand()
		{
			ViewModel.IsOk = false;

			RaiseCloseWindowEvent();
		}


		/// <summary>
		/// 設定された情報をセットする
		/// </summary>
		/// <param name="data"></param>
		public override void SetInitializeData(object data)
		{
			// Data of any other type is ignored, leaving the view model at its defaults.
			if (data is VolumeEffectArgs volumeEffectArgs)
			{
				ViewModel.AudioLength = volumeEffectArgs.AudioLength;
				ViewModel.TickFrequency = volumeEffectArgs.TickFrequency;
				ViewModel.CurrentTick = volumeEffectArgs.CurrentPostion;
				// The current volume seeds the slider so an unchanged confirm keeps the same
				// value.
				ViewModel.SliderValue = volumeEffectArgs.VolumeValue;
			}
		}
	}

}
