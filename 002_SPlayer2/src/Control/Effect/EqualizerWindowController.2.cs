using RalneNex.Controller;
using RalneNex.Util;
using SPlayer2.Control.Util;
using SPlayer2.Model.EqualizerData;
using SPlayer2.Model.EffectWindowArg;
using SPlayer2.ViewModel.Effect;
using System.Windows;

namespace SPlayer2.Control.Effect
{
	/// <summary>
	/// イコライザウインドウコントローラクラス
	/// </summary>
    class EqualizerWindowController : AbstractController<EqualizerWindowViewModel>
    {

        /// <summary>
        /// ロードコマンド
        /// </summary>
        public void LoadCommand()
		{

			// Refreshes the preset list from EqualizerUtil each time the window loads.
			ViewModel.Prisets = EqualizerUtil.EqualizerSelects();
		}

		/// <summary>
		/// 確定コマンド
		/// </summary>
		public void OkCommand()
		{
			// IsOk is set before the close event so the caller can tell confirm from cancel.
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
		/// プリセットOKコマンド
		/// </summary>
		public void PresetOkCommand()
		{
			if(ViewModel.SelectPriset != null)
			{
				// Reads the selected preset file on each confirm; the file's contents are
				// converted into the ten bands below.
				var p = XmlOutUtil.ReadXml<EqualizerDataModel>(ViewModel.SelectPriset.FullPath);

				ViewModel.H70 = ConvertEQ(p.H70);
				ViewModel.H180 = ConvertEQ(p.H180);
				ViewModel.H320 = ConvertEQ(p.H320);
				ViewModel.H600 = ConvertEQ(p.H600);
				ViewModel.H1K = ConvertEQ(p.H1K);
				ViewModel.H3K = ConvertEQ(p.H3K);
				ViewModel.H6K = ConvertEQ(p.H6K);
				ViewModel.H12K = ConvertEQ(p.H12K);
				ViewModel.H14K = ConvertEQ(p.H14K);
				ViewModel.H16K = ConvertEQ(p.H16K);
			}
		}

		/// <summary>
		/// プリセットOKコマンドをを実行することできるかどうか
		/// </summary>
		/// <returns></returns>
		public bool PresetOkCommandCanExecute()
		{
			// Enables preset loading only while a preset is selected, matching the guard in
			// PresetOkCommand.
			if (ViewModel.SelectPriset != null)
				return true;
			else
				return false;
		}


		/// <summary>
		/// 設定されたデータをセットする
		/// </summary>
		/// <param name="data"></param>
		public override void SetInitializeData(object data)
		{

			if (data is EqualizerEffectArgs args)
			{
				ViewModel.AudioLength = args.AudioLength;
				ViewModel.TickFrequency = args.TickFrequency;
				ViewModel.CurrentTick = args.CurrentPostion;

				var equalizer = args.Equalizer;
				// A null equalizer leaves every band at its view model default while length and
				// position are still set.
				if (equalizer != null)
				{
					// Values from the args are assigned unchanged, unlike preset values, which go
					// through ConvertEQ.
					ViewModel.H70 = equalizer.H70;
					ViewModel.H180 = equalizer.H180;
					ViewModel.H320 = equalizer.H320;
					ViewModel.H600 = equalizer.H600;
					ViewModel.H1K = equalizer.H1K;
					ViewModel.H3K = equalizer.H3K;
					ViewModel.H6K = equalizer.H6K;
					ViewModel.H12K = equalizer.H12K;
					ViewModel.H14K = equalizer.H14K;
					ViewModel.H16K = equalizer.H16K;
				}
			}
		}

		/// <summary>
		/// プリセット変更コマンド
		/// </summary>
		public static void PresetChangeCommand()
		{
		}


		/// <summary>
		/// 実数をイコライザの数値に変換する
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		private static double ConvertEQ(double value)
		{
			// Maps a stored preset value to a band gain, for example 30 gives 0 and 55 gives 10;
			// values below 30 give negative gain.
			return (value - 30) * 0.4;
		}
	}

}
