using RalneNex.Controller;
using SPlayer2.Model.EffectWindowArg;
using SPlayer2.ViewModel.Effect;

namespace SPlayer2.Control.Effect
{
	/// <summary>
	/// 平衡效果控制器
	/// </summary>
    class BalanceEffectWindowController : AbstractController<BalanceEffectWindowViewModel>
    {

        /// <summary>
        /// 確定コマンド
        /// </summary>
        public void OkCommand()
		{
			// IsOk is set before the close event so that whoever handles the close reads the
			// confirmed state rather than the default.
			ViewModel.IsOk = true;

			RaiseCloseWindowEvent();
		}

        /// <summary>
        /// キャンセルコマンド
        /// </summary>
        public void CancelCommand()
		{
			ViewModel.IsOk = false;

			RaiseCloseWindowEvent();
		}


		/// <summary>
		/// 設定されたデータをセットする
		/// </summary>
		/// <param name="data"></param>
		public override void SetInitializeData(object data)
		{
			// Data of any other type is ignored, leaving the view model at its defaults.
			if (data is BalanceEffectArgs args)
            {
                ViewModel.AudioLength = args.AudioLength;
                ViewModel.TickFrequency = args.TickFrequency;
                ViewModel.CurrentTick = args.CurrentPostion;
                ViewModel.SliderValue = args.PanValue;
            }
		}
	}
}
