/*
 * Holds one process-wide InternalDataModel, reached through GetInstance, which callers may read or
 * replace via DataModel.
 */
using SPlayer2.Setting;

namespace SPlayer2.Service
{
    /// <summary>
    /// アプリケーション内部 参照専用データの入出力を管理するクラス
    /// </summary>
    internal class InternalDataService
    {
        private static readonly InternalDataService _service = new();

        public InternalDataModel DataModel { get; set; } = new();

        public static InternalDataService GetInstance()
        {
            return _service;
        }
    }
}
