/*
 * Drives a ten-band equalizer window whose band values can be seeded from setup data, replaced
 * from a chosen preset or an imported file, and exported to a file. OK or cancel records the
 * result in IsOk and then closes the window. LoadCommand fills the preset list from which
 * SelectPriset is chosen, and both PresetOkCommand and its can-execute check depend on that
 * selection. Preset values pass through ConvertEQ before reaching the view model, while setup data
 * and imported files are copied unchanged. Imported files must pass EqualizerUtil.CheckBandRange
 * before any band is touched.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using RalneNex.Controller;
using RalneNex.Util;
using RalneNex.View.Trigger.Dialog;
using SPlayer2.Control.Util;
using SPlayer2.Model;
using SPlayer2.Model.EffectWindowArg;
using SPlayer2.Model.EqualizerData;
using SPlayer2.ViewModel;
using SPlayer2.ViewModel.Effect;

namespace SPlayer2.Control.Effect
{
    /// <summary>
    /// イコライザ効果設定画面コントローラ
    /// </summary>
    internal class EqualizerWindowController : AbstractController<EqualizerWindowViewModel>
    {
        /// <summary>
        /// 画面ロード時処理コマンド
        /// </summary>
        public void LoadCommand()
        {
            // Replaces the preset choices with whatever EqualizerUtil currently reports.
            this.ViewModel.Prisets = EqualizerUtil.EqualizerSelects();
        }

        /// <summary>
        /// OKボタン押下時
        /// </summary>
        public void OkCommand()
        {
            // IsOk is set before the close event so it already holds the outcome when closing
            // starts.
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

        /// <summary>
        /// プリセット選択OKボタン押下時
        /// </summary>
        public void PresetOkCommand()
        {
            // With no preset selected nothing changes, which is the same condition
            // PresetOkCommandCanExecute reports.
            if (this.ViewModel.SelectPriset != null)
            {
                // The preset file at FullPath is read as a whole data model, and each of its ten
                // bands is rescaled by ConvertEQ before assignment.
                EqualizerDataModel data = XmlOutUtil.ReadXml<EqualizerDataModel>(this.ViewModel.SelectPriset.FullPath);
                this.ViewModel.H70 = ConvertEQ(data.H70);
                this.ViewModel.H180 = ConvertEQ(data.H180);
                this.ViewModel.H320 = ConvertEQ(data.H320);
                this.ViewModel.H600 = ConvertEQ(data.H600);
                this.ViewModel.H1K = ConvertEQ(data.H1K);
                this.ViewModel.H3K = ConvertEQ(data.H3K);
                this.ViewModel.H6K = ConvertEQ(data.H6K);
                this.ViewModel.H12K = ConvertEQ(data.H12K);
                this.ViewModel.H14K = ConvertEQ(data.H14K);
                this.ViewModel.H16K = ConvertEQ(data.H16K);
            }
        }

        /// <summary>
        /// プリセット選択OKボタン押下時実行可能チェック
        /// </summary>
        public bool PresetOkCommandCanExecute()
        {
            // True only while a preset is selected, so the preset OK action is unavailable until
            // one is chosen.
            if (this.ViewModel.SelectPriset != null)
            {
                return true;
            }
            return false;
        }

        public override void SetInitializeData(object data)
        {
            // Null or any other argument type skips every assignment, and a missing Equalizer
            // still copies the position fields but leaves the current bands as they were.
            EqualizerEffectArgs args = data as EqualizerEffectArgs;
            if (args != null)
            {
                this.ViewModel.AudioLength = args.AudioLength;
                this.ViewModel.TickFrequency = args.TickFrequency;
                this.ViewModel.CurrentTick = args.CurrentPostion;
                EqualizerBandModel eq = args.Equalizer;
                if (eq != null)
                {
                    this.ViewModel.H70 = eq.H70;
                    this.ViewModel.H180 = eq.H180;
                    this.ViewModel.H320 = eq.H320;
                    this.ViewModel.H600 = eq.H600;
                    this.ViewModel.H1K = eq.H1K;
                    this.ViewModel.H3K = eq.H3K;
                    this.ViewModel.H6K = eq.H6K;
                    this.ViewModel.H12K = eq.H12K;
                    this.ViewModel.H14K = eq.H14K;
                    this.ViewModel.H16K = eq.H16K;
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
        /// EQ設定値変換
        /// </summary>
        private static double ConvertEQ(double value)
        {
            // Subtracts 30 and scales by 0.4: a stored 30 gives 0, 55 gives 10, and 0 gives -12.
            return (value - 30.0) * 0.4;
        }

        /// <summary>
        /// インポートボタン押下時コマンド
        /// </summary>
        public async Task ImportCommand()
        {
            FileOpenDialog dialog = new FileOpenDialog(XmlMessageUtil.GetMessageAsAid("EqualizerDataImportTitle"),
                XmlMessageUtil.GetMessageAsAid("EqualizerDataString"), Define.SAVE_DIALOG_STEQ, Environment.GetFolderPath(Environment.SpecialFolder.MyComputer));
            // A cancelled dialog ends the command with no change.
            if (await this.RaiseShowDaialogEvent(dialog))
            {
                List<string> selectItems = dialog.GetSelectItems<string>();
                if (selectItems.Count > 0)
                {
                    // Only the first selected path is used; an empty selection does nothing.
                    string path = selectItems[0];

                    try
                    {
                        EqualizerBandModel importData = XmlOutUtil.ReadXml<EqualizerBandModel>(path);

                        // Out-of-range data shows an error and returns before any band is
                        // assigned, so the current settings remain.
                        if (!EqualizerUtil.CheckBandRange(importData))
                        {
                            CustomMessageOkDialog messageOkDialog = new CustomMessageOkDialog(DialogUtil.MessageKind.Error,
                                    XmlMessageUtil.GetMessageAsAid("EqualizerDataImportRangeError"));
                            await this.RaiseShowDaialogEvent(messageOkDialog);
                            return;
                        }

                        this.ViewModel.H70 = importData.H70;
                        this.ViewModel.H180 = importData.H180;
                        this.ViewModel.H320 = importData.H320;
                        this.ViewModel.H600 = importData.H600;
                        this.ViewModel.H1K = importData.H1K;
                        this.ViewModel.H3K = importData.H3K;
                        this.ViewModel.H6K = importData.H6K;
                        this.ViewModel.H12K = importData.H12K;
                        this.ViewModel.H14K = importData.H14K;
                        this.ViewModel.H16K = importData.H16K;
                    }
                    catch (System.Exception)
                    {
                        // A read or parse failure inside the try block shows a separate error
                        // message instead of letting the exception leave the command.
                        CustomMessageOkDialog messageOkDialog = new CustomMessageOkDialog(DialogUtil.MessageKind.Error,
                                XmlMessageUtil.GetMessageAsAid("EqualizerDataImportDataError "));
                        await this.RaiseShowDaialogEvent(messageOkDialog);
                    }
                }
            }
        }

        /// <summary>
        /// エクスポートボタン押下時コマンド
        /// </summary>
        public async Task ExportCommand()
        {
            FileSaveDialog dialog = new FileSaveDialog(XmlMessageUtil.GetMessageAsAid("EqualizerDataExportTitle "),
                XmlMessageUtil.GetMessageAsAid("EqualizerDataString"), Define.SAVE_DIALOG_STEQ, Environment.GetFolderPath(Environment.SpecialFolder.MyComputer));
            if (await this.RaiseShowDaialogEvent(dialog))
            {
                List<string> selectItems = dialog.GetSelectItems<string>();
                if (selectItems.Count > 0)
                {
                    string path = selectItems[0];

                    // The ten current band values are written as they stand, without ConvertEQ, so
                    // an exported file is on the same scale that ImportCommand reads back.
                    EqualizerBandModel exportData = new EqualizerBandModel();
                    exportData.H70 = this.ViewModel.H70;
                    exportData.H180 = this.ViewModel.H180;
                    exportData.H320 = this.ViewModel.H320;
                    exportData.H600 = this.ViewModel.H600;
                    exportData.H1K = this.ViewModel.H1K;
                    exportData.H3K = this.ViewModel.H3K;
                    exportData.H6K = this.ViewModel.H6K;
                    exportData.H12K = this.ViewModel.H12K;
                    exportData.H14K = this.ViewModel.H14K;
                    exportData.H16K = this.ViewModel.H16K;

                    XmlOutUtil.WriteXml<EqualizerBandModel>(path, exportData);
                }
            }
        }
    }
}
