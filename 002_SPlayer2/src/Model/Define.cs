namespace SPlayer2.Model;

/// <summary>
/// アプリケーション共通の定義（拡張子一覧と列挙型）
/// </summary>
public static class Define
{
    /// <summary>
    /// 再生できる音声ファイルの拡張子（小文字・先頭にドット）
    /// </summary>
    public static readonly string[] SUPPORTS_EXTs = [".mp3", ".wav", ".aiff", ".wma", ".aac", ".flac", ".ogg", ".opus"];

    /// <summary>
    /// Xiph 系（libsndfile で読む）形式の拡張子
    /// </summary>
    public static readonly string[] PLAYFILE_XIPH = [".flac", ".ogg", ".opus"];

    /// <summary>
    /// プレイリストの拡張子
    /// </summary>
    public static readonly string[] PLAYLIST_EXTS = [".stpx", ".m3u8"];

    /// <summary>
    /// ファイル選択・ドロップ・フォルダ走査で受け付ける拡張子（音声ファイルとプレイリスト）
    /// </summary>
    public static readonly string[] READ_DIALOG_EXTENTIONS = [.. SUPPORTS_EXTs, .. PLAYLIST_EXTS];

    /// <summary>
    /// イコライザーデータのインポート・エクスポートの拡張子
    /// </summary>
    public static readonly string[] SAVE_DIALOG_STEQ = [".steq"];

    /// <summary>
    /// アプリケーションテーマ
    /// </summary>
    public enum AppTheme
    {
        Auto,
        Light,
        Dark
    }

    /// <summary>
    /// 履歴・お気に入りの種類
    /// </summary>
    public enum ModelType
    {
        /// <summary>ローカルファイル</summary>
        Local,
        /// <summary>MP3 のインターネットストリーム</summary>
        Internet_MP3,
        /// <summary>MP3 以外のインターネットストリーム</summary>
        Internet_Other
    }

    /// <summary>
    /// プレイリスト検索の対象
    /// </summary>
    public enum SearchTarget
    {
        Title,
        Artist
    }
}
