/*
 * Lists the equalizer preset files found in a folder beside the executable and checks whether a
 * set of band gains lies within the allowed decibel range. The list is rebuilt from disk on each
 * call, and the range check is independent of the file list.
 */
using System.Collections.ObjectModel;
using System.IO;
using System.Reflection;
using SPlayer2.Model.EqualizerData;

namespace SPlayer2.Control.Util
{
    /// <summary>
    /// イコライザーの処理を補助するユーティリティ
    /// </summary>
    class EqualizerUtil
    {
        // イコライザーデータフォルダ名
        private const string EQUALIZER_DATA_FOLDER = "EqualizerData";
        // イコライザーファイルの拡張子
        private const string EQUALIZER_EXT = "*.eqd";

        /// <summary>
        /// イコライザーの選択肢
        /// </summary>
        /// <returns></returns>
        public static ObservableCollection<EqualizerFileModel> EqualizerSelects()
        {
            ObservableCollection<EqualizerFileModel> models = new ObservableCollection<EqualizerFileModel>();
            // The folder is resolved from the running assembly's location rather than the current
            // working directory.
            string appDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            if (appDir != null)
            {
                // Directory.GetFiles throws if the folder is missing; only files matching the .eqd
                // pattern are returned.
                string[] files = Directory.GetFiles(Path.Combine(appDir, EQUALIZER_DATA_FOLDER), EQUALIZER_EXT);
                foreach (string file in files)
                {
                    // The display name drops the extension, so "Rock.eqd" is listed as "Rock",
                    // while FullPath keeps the whole path for loading.
                    EqualizerFileModel model = new EqualizerFileModel
                    {
                        DisplayName = Path.GetFileNameWithoutExtension(file),
                        FullPath = file
                    };
                    models.Add(model);
                }
            }

            return models;
        }

        // イコライザーの設定範囲（dB）
        private const double BAND_MIN = -12.0;
        private const double BAND_MAX = 12.0;

        /// <summary>
        /// 全バンドが設定範囲（-12～12 dB）に入っているか
        /// </summary>
        public static bool CheckBandRange(EqualizerBandModel model)
        {
            // All ten bands are collected so that one test covers them.
            double[] bands = [model.H70, model.H180, model.H320, model.H600, model.H1K,
                model.H3K, model.H6K, model.H12K, model.H14K, model.H16K];
            // Both bounds are inclusive: 12.0 passes and 12.5 fails, and a NaN value fails because
            // every comparison with it is false.
            return bands.All(b => b >= BAND_MIN && b <= BAND_MAX);
        }
    }
}
