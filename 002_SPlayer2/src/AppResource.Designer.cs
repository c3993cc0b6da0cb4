namespace SPlayer2 {
    using System;
    
    
    /// <summary>
    ///   指定された型の強く型付けされたリソース クラスです。文字列を検索するなどのために、<br />
    ///   このクラスを使用します。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder というクラスを ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class AppResource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public AppResource() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SPlayer2.AppResource", typeof(AppResource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   現在のスレッドの CurrentUICulture プロパティをすべての
        ///   リソース参照に対してオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   謝辞 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string AboutWindowAcknowledgements {
            get {
                return ResourceManager.GetString("AboutWindowAcknowledgements", resourceCulture);
            }
        }
        
        /// <summary>
        ///   OK に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string AboutWindowOkToolTip {
            get {
                return ResourceManager.GetString("AboutWindowOkToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   著作権表示 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string AboutWindowSoftwareCopyRight {
            get {
                return ResourceManager.GetString("AboutWindowSoftwareCopyRight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ソフトウェアのライセンス に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string AboutWindowSoftwareLicense {
            get {
                return ResourceManager.GetString("AboutWindowSoftwareLicense", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SPlayer2 のライセンス契約に同意しますか？ に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string AboutWindowSoftwareLicenseAgreement {
            get {
                return ResourceManager.GetString("AboutWindowSoftwareLicenseAgreement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SPlayer2 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string AboutWindowSoftwareName {
            get {
                return ResourceManager.GetString("AboutWindowSoftwareName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Version 3.1.0 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string AboutWindowSoftwareVersion {
            get {
                return ResourceManager.GetString("AboutWindowSoftwareVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ソフトウェアの Web サイト に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string AboutWindowSoftwareWebSite {
            get {
                return ResourceManager.GetString("AboutWindowSoftwareWebSite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SPlayer2 について に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string AboutWindowTitle {
            get {
                return ResourceManager.GetString("AboutWindowTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   キャンセル に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string BalanceEffectWindowCancelToolTip {
            get {
                return ResourceManager.GetString("BalanceEffectWindowCancelToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   -100 から +100 の範囲で使用してください。 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string BalanceEffectWindowHint {
            get {
                return ResourceManager.GetString("BalanceEffectWindowHint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   バランスの値を入力してください。 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string BalanceEffectWindowImportant {
            get {
                return ResourceManager.GetString("BalanceEffectWindowImportant", resourceCulture);
            }
        }
        
        /// <summary>
        ///   追加 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string BalanceEffectWindowOkToolTip {
            get {
                return ResourceManager.GetString("BalanceEffectWindowOkToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   バランス量の変更 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string BalanceEffectWindowSetValue {
            get {
                return ResourceManager.GetString("BalanceEffectWindowSetValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   バランス量の変更エフェクトの追加 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string BalanceEffectWindowTitle {
            get {
                return ResourceManager.GetString("BalanceEffectWindowTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   閉じる に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string BookMarkWindowButtonClose {
            get {
                return ResourceManager.GetString("BookMarkWindowButtonClose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   選択しブックマークを下に移動 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string BookMarkWindowButtonDownHint {
            get {
                return ResourceManager.GetString("BookMarkWindowButtonDownHint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   OK に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string BookMarkWindowButtonOk {
            get {
                return ResourceManager.GetString("BookMarkWindowButtonOk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   選択したブックマークを削除 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string BookMarkWindowButtonRemoveHint {
            get {
                return ResourceManager.GetString("BookMarkWindowButtonRemoveHint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   選択しブックマークを上に移動 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string BookMarkWindowButtonUpHint {
            get {
                return ResourceManager.GetString("BookMarkWindowButtonUpHint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ブックマーク名を入力してください。 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string BookMarkWindowDescriptionCaution {
            get {
                return ResourceManager.GetString("BookMarkWindowDescriptionCaution", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ブックマーク名を入力してください に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string BookMarkWindowDescriptionHint {
            get {
                return ResourceManager.GetString("BookMarkWindowDescriptionHint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   エントリ日時 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string BookMarkWindowGridColumnEntryDate {
            get {
                return ResourceManager.GetString("BookMarkWindowGridColumnEntryDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   モード に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string BookMarkWindowGridColumnMode {
            get {
                return ResourceManager.GetString("BookMarkWindowGridColumnMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   再生 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string BookMarkWindowGridColumnSelect {
            get {
                return ResourceManager.GetString("BookMarkWindowGridColumnSelect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   名前 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string BookMarkWindowGridColumnTitle {
            get {
                return ResourceManager.GetString("BookMarkWindowGridColumnTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ブックマークの管理 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string BookMarkWindowTitle {
            get {
                return ResourceManager.GetString("BookMarkWindowTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   キャンセル に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string CDWindowButtonCancelToolTip {
            get {
                return ResourceManager.GetString("CDWindowButtonCancelToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   OK に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string CDWindowButtonOkToolTip {
            get {
                return ResourceManager.GetString("CDWindowButtonOkToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   リフレッシュ に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string CDWindowButtonRefreshToolTip {
            get {
                return ResourceManager.GetString("CDWindowButtonRefreshToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CD ドライブの選択 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string CdWindowDriveSelect {
            get {
                return ResourceManager.GetString("CdWindowDriveSelect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CD の読み込み に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string CdWindowTitle {
            get {
                return ResourceManager.GetString("CdWindowTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   注意 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string DialogCaution {
            get {
                return ResourceManager.GetString("DialogCaution", resourceCulture);
            }
        }
        
        /// <summary>
        ///   閉じる に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string DialogCloseButton {
            get {
                return ResourceManager.GetString("DialogCloseButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   情報 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string DialogInfo {
            get {
                return ResourceManager.GetString("DialogInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   はい に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string DialogOkButton {
            get {
                return ResourceManager.GetString("DialogOkButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   質問 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string DialogQuestion {
            get {
                return ResourceManager.GetString("DialogQuestion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   いいえ に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string DialogYesNoButtonNo {
            get {
                return ResourceManager.GetString("DialogYesNoButtonNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   はい に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string DialogYesNoButtonYes {
            get {
                return ResourceManager.GetString("DialogYesNoButtonYes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   キャンセル に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string EqualizerEffectWindowCancelToolTip {
            get {
                return ResourceManager.GetString("EqualizerEffectWindowCancelToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   設定値は +6dB から -6dB です。 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string EqualizerEffectWindowHint {
            get {
                return ResourceManager.GetString("EqualizerEffectWindowHint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   追加 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string EqualizerEffectWindowOkToolTip {
            get {
                return ResourceManager.GetString("EqualizerEffectWindowOkToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   設定 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string EqualizerEffectWindowPrisetOk {
            get {
                return ResourceManager.GetString("EqualizerEffectWindowPrisetOk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プリセットを設定 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string EqualizerEffectWindowPrisetOkToolTip {
            get {
                return ResourceManager.GetString("EqualizerEffectWindowPrisetOkToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プリセット に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string EqualizerEffectWindowPrisetText {
            get {
                return ResourceManager.GetString("EqualizerEffectWindowPrisetText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   3Bande EQ エフェクトの追加 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string EqualizerEffectWindowTitle {
            get {
                return ResourceManager.GetString("EqualizerEffectWindowTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   閉じる に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string FavoriteListWindowButtonClose {
            get {
                return ResourceManager.GetString("FavoriteListWindowButtonClose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   選択した曲を削除 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string FavoriteListWindowButtonExecute {
            get {
                return ResourceManager.GetString("FavoriteListWindowButtonExecute", resourceCulture);
            }
        }
        
        /// <summary>
        ///   注意 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string FavoriteListWindowCaution {
            get {
                return ResourceManager.GetString("FavoriteListWindowCaution", resourceCulture);
            }
        }
        
        /// <summary>
        ///   アルバム に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string FavoriteListWindowDataGridAlbum {
            get {
                return ResourceManager.GetString("FavoriteListWindowDataGridAlbum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   アーティスト に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string FavoriteListWindowDataGridArtist {
            get {
                return ResourceManager.GetString("FavoriteListWindowDataGridArtist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   削除 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string FavoriteListWindowDataGridDelete {
            get {
                return ResourceManager.GetString("FavoriteListWindowDataGridDelete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   カウント に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string FavoriteListWindowDataGridPlayCount {
            get {
                return ResourceManager.GetString("FavoriteListWindowDataGridPlayCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   総時間 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string FavoriteListWindowDataGridPlayTime {
            get {
                return ResourceManager.GetString("FavoriteListWindowDataGridPlayTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   タイトル に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string FavoriteListWindowDataGridTitle {
            get {
                return ResourceManager.GetString("FavoriteListWindowDataGridTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   最終 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string FavoriteListWindowExpanderDataGridLast {
            get {
                return ResourceManager.GetString("FavoriteListWindowExpanderDataGridLast", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ファイル名 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string FavoriteListWindowExpanderDataGridPath {
            get {
                return ResourceManager.GetString("FavoriteListWindowExpanderDataGridPath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   個人情報の削除 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string FavoriteListWindowExpanderInfo {
            get {
                return ResourceManager.GetString("FavoriteListWindowExpanderInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   閲覧履歴 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string FavoriteListWindowExpanderTitle {
            get {
                return ResourceManager.GetString("FavoriteListWindowExpanderTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   選択した行を右クリックすると曲を削除できます。 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string FavoriteListWindowNote {
            get {
                return ResourceManager.GetString("FavoriteListWindowNote", resourceCulture);
            }
        }
        
        /// <summary>
        ///   閲覧履歴の管理 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string FavoriteListWindowTitle {
            get {
                return ResourceManager.GetString("FavoriteListWindowTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   キャンセル に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string GeneralCancel {
            get {
                return ResourceManager.GetString("GeneralCancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   このエフェクトおいて曲の経過時間が変更になることがあります。 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string GeneralEffectWindowImportant2 {
            get {
                return ResourceManager.GetString("GeneralEffectWindowImportant2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   時・分・秒・ミリ秒 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string GeneralEffectWindowTimePosition {
            get {
                return ResourceManager.GetString("GeneralEffectWindowTimePosition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   OK に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string GeneralOk {
            get {
                return ResourceManager.GetString("GeneralOk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   エフェクトの位置は、時・分・秒・ミリ秒のいづれか 1 つ入力してください。 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string InsertWindowMessage2 {
            get {
                return ResourceManager.GetString("InsertWindowMessage2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   挿入位置の選択 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string InsertWindowTItle {
            get {
                return ResourceManager.GetString("InsertWindowTItle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   キャンセル に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string JumpEffectWindowCancelToolTip {
            get {
                return ResourceManager.GetString("JumpEffectWindowCancelToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   時・分・秒・ミリ秒 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string JumpEffectWindowHint {
            get {
                return ResourceManager.GetString("JumpEffectWindowHint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   移動時間 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string JumpEffectWindowMoveTime {
            get {
                return ResourceManager.GetString("JumpEffectWindowMoveTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   追加 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string JumpEffectWindowOkToolTip {
            get {
                return ResourceManager.GetString("JumpEffectWindowOkToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ジャンプエフェクトの追加 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string JumpEffectWindowTitle {
            get {
                return ResourceManager.GetString("JumpEffectWindowTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   libflac ソフトウェアに類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string License_libflac {
            get {
                return ResourceManager.GetString("License_libflac", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ogg container format ソフトウェアに類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string License_libOgg {
            get {
                return ResourceManager.GetString("License_libOgg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   libOpus ソフトウェアに類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string License_libOpus {
            get {
                return ResourceManager.GetString("License_libOpus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   libsndfile ソフトウェアに類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string License_libsndfile {
            get {
                return ResourceManager.GetString("License_libsndfile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   libvorbis ソフトウェアに類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string License_libvorbis {
            get {
                return ResourceManager.GetString("License_libvorbis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   OpenTK ソフトウエアに類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string LICENSE_OpenTK {
            get {
                return ResourceManager.GetString("LICENSE_OpenTK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   RadioBrowser_NET ソフトウェアに類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string LICENSE_RadioBrowser_NET {
            get {
                return ResourceManager.GetString("LICENSE_RadioBrowser_NET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   個人所有の Behaviors ライブラリに類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string LicenseBehaviors {
            get {
                return ResourceManager.GetString("LicenseBehaviors", resourceCulture);
            }
        }
        
        /// <summary>
        ///   個人所有の Markup しライブラリに類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string LicenseMarkup {
            get {
                return ResourceManager.GetString("LicenseMarkup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MicaWPF ライブラリに類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string LicenseMicaWPF {
            get {
                return ResourceManager.GetString("LicenseMicaWPF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Microsoft .NET *ライブラリに類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string LicenseMicrosoftDotNet {
            get {
                return ResourceManager.GetString("LicenseMicrosoftDotNet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   NAudio ライブラリに類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string LicenseNAudio {
            get {
                return ResourceManager.GetString("LicenseNAudio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   NAudio.Vorbis ライブラリに類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string LicenseNAudioVorbis {
            get {
                return ResourceManager.GetString("LicenseNAudioVorbis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ReadJEnc ライブラリに類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string LicenseReadJEnc {
            get {
                return ResourceManager.GetString("LicenseReadJEnc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SkiaSharp ライブラリに類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string LicenseSkiaSharp {
            get {
                return ResourceManager.GetString("LicenseSkiaSharp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SPlayer2 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string LicenseSplayer2 {
            get {
                return ResourceManager.GetString("LicenseSplayer2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   TagLibSharp ライブラリに類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string LicenseTagLibSharp {
            get {
                return ResourceManager.GetString("LicenseTagLibSharp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   3Bande EQ を有効 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainEqualizerEnabled {
            get {
                return ResourceManager.GetString("MainEqualizerEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   3 バンドのイコライザーのプレビュー は、 1 バンドエフェクトの追加を使用して、プレビュー Pause の位置に追加されます。 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainEqualizerWindowHint {
            get {
                return ResourceManager.GetString("MainEqualizerWindowHint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プレビューを動作させる曲は再生してください。 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainEqualizerWindowImportant {
            get {
                return ResourceManager.GetString("MainEqualizerWindowImportant", resourceCulture);
            }
        }
        
        /// <summary>
        ///   3 バンド イコライザー に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainEqualizerWindowTitle {
            get {
                return ResourceManager.GetString("MainEqualizerWindowTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   アーティスト に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowArtist {
            get {
                return ResourceManager.GetString("MainWindowArtist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   バッファ に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowBuffer {
            get {
                return ResourceManager.GetString("MainWindowBuffer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SPlayer 2 について に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowButtonAboutContent {
            get {
                return ResourceManager.GetString("MainWindowButtonAboutContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ソフトウェア情報の表示 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowButtonAboutToolTIp {
            get {
                return ResourceManager.GetString("MainWindowButtonAboutToolTIp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   バランス量の変更 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowButtonAddBalanceEffectContent {
            get {
                return ResourceManager.GetString("MainWindowButtonAddBalanceEffectContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   バランス量の変更エフェクトの追加 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowButtonAddBalanceEffectToolTip {
            get {
                return ResourceManager.GetString("MainWindowButtonAddBalanceEffectToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ブックマークの追加 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowButtonAddBookMarkToolTop {
            get {
                return ResourceManager.GetString("MainWindowButtonAddBookMarkToolTop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   イコライザーの変更 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowButtonAddEQEffectContent {
            get {
                return ResourceManager.GetString("MainWindowButtonAddEQEffectContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   バランス量のイコライザーエフェクトの追加 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowButtonAddEQEffectToolTip {
            get {
                return ResourceManager.GetString("MainWindowButtonAddEQEffectToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ジャンプ に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowButtonAddJumpEffectContent {
            get {
                return ResourceManager.GetString("MainWindowButtonAddJumpEffectContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ジャンプエフェクトの追加 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowButtonAddJumpEffectToolTip {
            get {
                return ResourceManager.GetString("MainWindowButtonAddJumpEffectToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   リストへの追加 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowButtonAddMusicContent {
            get {
                return ResourceManager.GetString("MainWindowButtonAddMusicContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   再生リストの再生 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowButtonAddMusicToolTip {
            get {
                return ResourceManager.GetString("MainWindowButtonAddMusicToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   一時停止 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowButtonAddPauseEffectContent {
            get {
                return ResourceManager.GetString("MainWindowButtonAddPauseEffectContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   一時停止エフェクトの追加 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowButtonAddPauseEffectToolTip {
            get {
                return ResourceManager.GetString("MainWindowButtonAddPauseEffectToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   曲をリストに追加 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowButtonAddToolTIp {
            get {
                return ResourceManager.GetString("MainWindowButtonAddToolTIp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   音量変更 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowButtonAddVolumeEffectContent {
            get {
                return ResourceManager.GetString("MainWindowButtonAddVolumeEffectContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   音量変更エフェクトの追加 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowButtonAddVolumeEffectToolTip {
            get {
                return ResourceManager.GetString("MainWindowButtonAddVolumeEffectToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CD 開く に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowButtonCDToolTIp {
            get {
                return ResourceManager.GetString("MainWindowButtonCDToolTIp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プレイリストのクリア に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowButtonClearPlayListToolTIp {
            get {
                return ResourceManager.GetString("MainWindowButtonClearPlayListToolTIp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   閉じる に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowButtonClose {
            get {
                return ResourceManager.GetString("MainWindowButtonClose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   終了 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowButtonCloseToolTip {
            get {
                return ResourceManager.GetString("MainWindowButtonCloseToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   コンパクトモード に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowButtonCompactModeToolTip {
            get {
                return ResourceManager.GetString("MainWindowButtonCompactModeToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   選択した曲を下に移動 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowButtonDownToolTIp {
            get {
                return ResourceManager.GetString("MainWindowButtonDownToolTIp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   タグ編集 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowButtonEditToolTIp {
            get {
                return ResourceManager.GetString("MainWindowButtonEditToolTIp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   排出 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowButtonEjectToolTIp {
            get {
                return ResourceManager.GetString("MainWindowButtonEjectToolTIp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   イコライザ に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowButtonEQToolTIp {
            get {
                return ResourceManager.GetString("MainWindowButtonEQToolTIp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   閲覧履歴の管理 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowButtonFavoriteListContent {
            get {
                return ResourceManager.GetString("MainWindowButtonFavoriteListContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ユーザー登録で再生する曲 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowButtonFavoriteListToolTip {
            get {
                return ResourceManager.GetString("MainWindowButtonFavoriteListToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ネットワークストリーム に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowButtonM3U8Content {
            get {
                return ResourceManager.GetString("MainWindowButtonM3U8Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   HTTP/HTTPS 経由でネットワークストリームを再生 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowButtonM3U8ToolTIp {
            get {
                return ResourceManager.GetString("MainWindowButtonM3U8ToolTIp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   メニュー に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowButtonMenuToolTIp {
            get {
                return ResourceManager.GetString("MainWindowButtonMenuToolTIp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   次の曲の操作ボタン に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowButtonNextToolTIp {
            get {
                return ResourceManager.GetString("MainWindowButtonNextToolTIp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ブックマークから再生 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowButtonOpenBookMarkToolTip {
            get {
                return ResourceManager.GetString("MainWindowButtonOpenBookMarkToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ファイルを開く に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowButtonOpenFileToolTIp {
            get {
                return ResourceManager.GetString("MainWindowButtonOpenFileToolTIp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   一時停止の操作ボタン に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowButtonPauseToolTIp {
            get {
                return ResourceManager.GetString("MainWindowButtonPauseToolTIp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   開始の操作ボタン に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowButtonPlayToolTIp {
            get {
                return ResourceManager.GetString("MainWindowButtonPlayToolTIp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   前の曲の操作を有効にする に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowButtonPrevToolTIp {
            get {
                return ResourceManager.GetString("MainWindowButtonPrevToolTIp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   選択した曲を削除 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowButtonRemoveToolTIp {
            get {
                return ResourceManager.GetString("MainWindowButtonRemoveToolTIp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   リピートを変更する に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowButtonRepeatToolTIp {
            get {
                return ResourceManager.GetString("MainWindowButtonRepeatToolTIp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   再生リスト保存 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowButtonSavePlayList {
            get {
                return ResourceManager.GetString("MainWindowButtonSavePlayList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   再生リストを保存 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowButtonSavePlayListToolTIp {
            get {
                return ResourceManager.GetString("MainWindowButtonSavePlayListToolTIp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   オプションと環境設定 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowButtonSettingContent {
            get {
                return ResourceManager.GetString("MainWindowButtonSettingContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ソフトウェア設定 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowButtonSettingToolTIp {
            get {
                return ResourceManager.GetString("MainWindowButtonSettingToolTIp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   シャッフルを変更する に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowButtonShuffleToolTIp {
            get {
                return ResourceManager.GetString("MainWindowButtonShuffleToolTIp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   終了の操作ボタン に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowButtonStopToolTIp {
            get {
                return ResourceManager.GetString("MainWindowButtonStopToolTIp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   STPX ファイルを開く to STPX ファイル を再生 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowButtonSTPXContent {
            get {
                return ResourceManager.GetString("MainWindowButtonSTPXContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   STPX ファイルを開く to STPX ファイル を再生
        ///プレイリストでの再生、テンポリズム調整で使用可能な STPX ファイル、内部に以下のエフェクトを含んでいます。
        ///　音量変更エフェクト
        ///　ジャンプエフェクト
        ///　イコライザーエフェクト
        ///　バランス量の変更
        /// に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowButtonSTPXToolTIp {
            get {
                return ResourceManager.GetString("MainWindowButtonSTPXToolTIp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   選択した曲を上へ移動 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowButtonUpToolTIp {
            get {
                return ResourceManager.GetString("MainWindowButtonUpToolTIp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ファイルを追加 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowMenuAddItem {
            get {
                return ResourceManager.GetString("MainWindowMenuAddItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   戻る に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowMenuBack {
            get {
                return ResourceManager.GetString("MainWindowMenuBack", resourceCulture);
            }
        }
        
        /// <summary>
        ///   履歴削除 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowMenuClearHistories {
            get {
                return ResourceManager.GetString("MainWindowMenuClearHistories", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ファイルを開く画面での履歴を削除できます。 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowMenuClearHistoriesToolTip {
            get {
                return ResourceManager.GetString("MainWindowMenuClearHistoriesToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   下へ移動 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowMenuDown {
            get {
                return ResourceManager.GetString("MainWindowMenuDown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   編集 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowMenuEdit {
            get {
                return ResourceManager.GetString("MainWindowMenuEdit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   排出 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowMenuEject {
            get {
                return ResourceManager.GetString("MainWindowMenuEject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   イコライザ に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowMenuEqualizer {
            get {
                return ResourceManager.GetString("MainWindowMenuEqualizer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ファイル に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowMenuItemFile {
            get {
                return ResourceManager.GetString("MainWindowMenuItemFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ヘルプ に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowMenuItemHelp {
            get {
                return ResourceManager.GetString("MainWindowMenuItemHelp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   再生 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowMenuItemPlay {
            get {
                return ResourceManager.GetString("MainWindowMenuItemPlay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   再生リスト に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowMenuItemPlaylist {
            get {
                return ResourceManager.GetString("MainWindowMenuItemPlaylist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   リピート に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowMenuLoop {
            get {
                return ResourceManager.GetString("MainWindowMenuLoop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   次の曲 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowMenuNext {
            get {
                return ResourceManager.GetString("MainWindowMenuNext", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ブックマークを開く に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowMenuOpenBookMark {
            get {
                return ResourceManager.GetString("MainWindowMenuOpenBookMark", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ファイルを開く に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowMenuOpenFile {
            get {
                return ResourceManager.GetString("MainWindowMenuOpenFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   音楽ファイルを選択して再生 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowMenuOpenFileToolTip {
            get {
                return ResourceManager.GetString("MainWindowMenuOpenFileToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   開く履歴 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowMenuOpenHistories {
            get {
                return ResourceManager.GetString("MainWindowMenuOpenHistories", resourceCulture);
            }
        }
        
        /// <summary>
        ///   チェックすると曲の存在を起動時に確認します。 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowMenuOpenHistoriesToolTip {
            get {
                return ResourceManager.GetString("MainWindowMenuOpenHistoriesToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   一時停止 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowMenuPause {
            get {
                return ResourceManager.GetString("MainWindowMenuPause", resourceCulture);
            }
        }
        
        /// <summary>
        ///   再生 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowMenuPlay {
            get {
                return ResourceManager.GetString("MainWindowMenuPlay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CD を開く に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowMenuPlayCD {
            get {
                return ResourceManager.GetString("MainWindowMenuPlayCD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ファイルを開く に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowMenuPlayFile {
            get {
                return ResourceManager.GetString("MainWindowMenuPlayFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   インターネットラジオ局 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowMenuPlayInternetRadio {
            get {
                return ResourceManager.GetString("MainWindowMenuPlayInternetRadio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   全クリア に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowMenuPlaylistClear {
            get {
                return ResourceManager.GetString("MainWindowMenuPlaylistClear", resourceCulture);
            }
        }
        
        /// <summary>
        ///   選択した曲を削除 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowMenuPlaylistRemove {
            get {
                return ResourceManager.GetString("MainWindowMenuPlaylistRemove", resourceCulture);
            }
        }
        
        /// <summary>
        ///   タグ編集 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowMenuShowTags {
            get {
                return ResourceManager.GetString("MainWindowMenuShowTags", resourceCulture);
            }
        }
        
        /// <summary>
        ///   シャッフル に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowMenuShuffle {
            get {
                return ResourceManager.GetString("MainWindowMenuShuffle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   終了 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowMenuStop {
            get {
                return ResourceManager.GetString("MainWindowMenuStop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   上へ移動 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowMenuUp {
            get {
                return ResourceManager.GetString("MainWindowMenuUp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ボリューム 100% に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowMenuVolume010 {
            get {
                return ResourceManager.GetString("MainWindowMenuVolume010", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ボリューム 80% に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowMenuVolume020 {
            get {
                return ResourceManager.GetString("MainWindowMenuVolume020", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ボリューム 60% に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowMenuVolume030 {
            get {
                return ResourceManager.GetString("MainWindowMenuVolume030", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ボリューム 40% に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowMenuVolume040 {
            get {
                return ResourceManager.GetString("MainWindowMenuVolume040", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ボリューム 20% に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowMenuVolume050 {
            get {
                return ResourceManager.GetString("MainWindowMenuVolume050", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ボリューム 0% に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowMenuVolume060 {
            get {
                return ResourceManager.GetString("MainWindowMenuVolume060", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ボリューム -20% に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowMenuVolume070 {
            get {
                return ResourceManager.GetString("MainWindowMenuVolume070", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ボリューム -40% に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowMenuVolume080 {
            get {
                return ResourceManager.GetString("MainWindowMenuVolume080", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ボリューム -60% に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowMenuVolume090 {
            get {
                return ResourceManager.GetString("MainWindowMenuVolume090", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ボリューム -80% に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowMenuVolume100 {
            get {
                return ResourceManager.GetString("MainWindowMenuVolume100", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ミュート に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowMuteToolTIp {
            get {
                return ResourceManager.GetString("MainWindowMuteToolTIp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   / に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowNumber {
            get {
                return ResourceManager.GetString("MainWindowNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   オンラインヘルプ に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowOnlineHelpContent {
            get {
                return ResourceManager.GetString("MainWindowOnlineHelpContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   アプリケーションマニュアルを起動 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowOnlineHelpToolTIp {
            get {
                return ResourceManager.GetString("MainWindowOnlineHelpToolTIp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   _Ctrl+MouseMove: タグを表示 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowOpenTagWindowToolTip {
            get {
                return ResourceManager.GetString("MainWindowOpenTagWindowToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   全クリア に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowPlayClear {
            get {
                return ResourceManager.GetString("MainWindowPlayClear", resourceCulture);
            }
        }
        
        /// <summary>
        ///   再生リスト に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowPlayListTitle {
            get {
                return ResourceManager.GetString("MainWindowPlayListTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   経過時間 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowPlayTime {
            get {
                return ResourceManager.GetString("MainWindowPlayTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ダブルクリックで再生 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowRadioStationToolTip {
            get {
                return ResourceManager.GetString("MainWindowRadioStationToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   次へ を示す アイコン に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowSearchSelectNext {
            get {
                return ResourceManager.GetString("MainWindowSearchSelectNext", resourceCulture);
            }
        }
        
        /// <summary>
        ///   前へ を示す アイコン に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowSearchSelectPrevious {
            get {
                return ResourceManager.GetString("MainWindowSearchSelectPrevious", resourceCulture);
            }
        }
        
        /// <summary>
        ///   検索 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowSearchSelectText {
            get {
                return ResourceManager.GetString("MainWindowSearchSelectText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   検索 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowSearchSelectToolTip {
            get {
                return ResourceManager.GetString("MainWindowSearchSelectToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   次へ に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowThumbButtonNextToolTIp {
            get {
                return ResourceManager.GetString("MainWindowThumbButtonNextToolTIp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   一時停止 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowThumbButtonPauseToolTIp {
            get {
                return ResourceManager.GetString("MainWindowThumbButtonPauseToolTIp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   再生 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowThumbButtonPlayToolTIp {
            get {
                return ResourceManager.GetString("MainWindowThumbButtonPlayToolTIp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   前へ に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowThumbButtonPrevToolTIp {
            get {
                return ResourceManager.GetString("MainWindowThumbButtonPrevToolTIp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   終了 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowThumbButtonStopToolTIp {
            get {
                return ResourceManager.GetString("MainWindowThumbButtonStopToolTIp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SPlayer 2 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowTitle {
            get {
                return ResourceManager.GetString("MainWindowTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ビュー に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MainWindowViewSearch {
            get {
                return ResourceManager.GetString("MainWindowViewSearch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   アーティスト に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MusicInfoWindowArtistTitle {
            get {
                return ResourceManager.GetString("MusicInfoWindowArtistTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   キャンセル に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MusicInfoWindowCancelToolTip {
            get {
                return ResourceManager.GetString("MusicInfoWindowCancelToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「アーティスト名を入力してください。」「曲名を入力してください。」の、どちらか必ず入力が必要です。 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MusicInfoWindowImportant {
            get {
                return ResourceManager.GetString("MusicInfoWindowImportant", resourceCulture);
            }
        }
        
        /// <summary>
        ///   曲名 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MusicInfoWindowNameTitle {
            get {
                return ResourceManager.GetString("MusicInfoWindowNameTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   OK に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MusicInfoWindowOkToolTip {
            get {
                return ResourceManager.GetString("MusicInfoWindowOkToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   曲の情報 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string MusicInfoWindowTitle {
            get {
                return ResourceManager.GetString("MusicInfoWindowTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   キャンセル に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string PauseEffectWindowCancelToolTip {
            get {
                return ResourceManager.GetString("PauseEffectWindowCancelToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   number.number で入力してください。number は、時間、分、秒を入力してください。
        ///例: 125.5  125秒 500 ミリ秒待つ。
        ///      01:05.5  1分 500 ミリ秒待つ。 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string PauseEffectWindowHint {
            get {
                return ResourceManager.GetString("PauseEffectWindowHint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   追加 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string PauseEffectWindowOkToolTip {
            get {
                return ResourceManager.GetString("PauseEffectWindowOkToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   指定位置数 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string PauseEffectWindowPauseTime {
            get {
                return ResourceManager.GetString("PauseEffectWindowPauseTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   一時停止エフェクトの追加 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string PauseEffectWindowTitle {
            get {
                return ResourceManager.GetString("PauseEffectWindowTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取込中 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string ProcessRateWindowTitle {
            get {
                return ResourceManager.GetString("ProcessRateWindowTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ビットレート に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string RadioBrowserWindowSearchBitRate {
            get {
                return ResourceManager.GetString("RadioBrowserWindowSearchBitRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   検索 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string RadioBrowserWindowSearchButtonContent {
            get {
                return ResourceManager.GetString("RadioBrowserWindowSearchButtonContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ラジオ局の検索を開始 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string RadioBrowserWindowSearchButtonToolTip {
            get {
                return ResourceManager.GetString("RadioBrowserWindowSearchButtonToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   クリック数 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string RadioBrowserWindowSearchClickCount {
            get {
                return ResourceManager.GetString("RadioBrowserWindowSearchClickCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   名前 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string RadioBrowserWindowSearchName {
            get {
                return ResourceManager.GetString("RadioBrowserWindowSearchName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   件の一致 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string RadioBrowserWindowSearchResultInfo {
            get {
                return ResourceManager.GetString("RadioBrowserWindowSearchResultInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   タグ に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string RadioBrowserWindowSearchTags {
            get {
                return ResourceManager.GetString("RadioBrowserWindowSearchTags", resourceCulture);
            }
        }
        
        /// <summary>
        ///   投票数 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string RadioBrowserWindowSearchVotes {
            get {
                return ResourceManager.GetString("RadioBrowserWindowSearchVotes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   国の検索 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string RadioBrowserWindowSelectCountry {
            get {
                return ResourceManager.GetString("RadioBrowserWindowSelectCountry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   タグの選択 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string RadioBrowserWindowTagsSelect {
            get {
                return ResourceManager.GetString("RadioBrowserWindowTagsSelect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   タグの選択 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string RadioBrowserWindowTagsSelectInfo {
            get {
                return ResourceManager.GetString("RadioBrowserWindowTagsSelectInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ラジオ局 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string RadioBrowserWindowTitle {
            get {
                return ResourceManager.GetString("RadioBrowserWindowTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   / に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string SegoeFluentIconsNext {
            get {
                return ResourceManager.GetString("SegoeFluentIconsNext", resourceCulture);
            }
        }
        
        /// <summary>
        ///   / に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string SegoeFluentIconsPause {
            get {
                return ResourceManager.GetString("SegoeFluentIconsPause", resourceCulture);
            }
        }
        
        /// <summary>
        ///   / に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string SegoeFluentIconsPlay {
            get {
                return ResourceManager.GetString("SegoeFluentIconsPlay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   / に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string SegoeFluentIconsPrevious {
            get {
                return ResourceManager.GetString("SegoeFluentIconsPrevious", resourceCulture);
            }
        }
        
        /// <summary>
        ///   / に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string SegoeFluentIconsStop {
            get {
                return ResourceManager.GetString("SegoeFluentIconsStop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   オペムレーションシステムのテーマの配色を変更 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string SettingWindowApplicationThemeHelp {
            get {
                return ResourceManager.GetString("SettingWindowApplicationThemeHelp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ソフト ウェアのテーマ に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string SettingWindowApplicationThemeText {
            get {
                return ResourceManager.GetString("SettingWindowApplicationThemeText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   キャンセル に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string SettingWindowCancelToolTip {
            get {
                return ResourceManager.GetString("SettingWindowCancelToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   カラーモード は、ダークモードとライトモードがあります を選択して色の変更 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string SettingWindowColorModeHelp {
            get {
                return ResourceManager.GetString("SettingWindowColorModeHelp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   カラーモード に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string SettingWindowColorModeText {
            get {
                return ResourceManager.GetString("SettingWindowColorModeText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ASIO ドライバ に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string SettingWindowDeviceASIOContent {
            get {
                return ResourceManager.GetString("SettingWindowDeviceASIOContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   オーディオドライバーの詳細設定 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string SettingWindowDeviceASIOHelp {
            get {
                return ResourceManager.GetString("SettingWindowDeviceASIOHelp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ASIO オーディオ ドライバー に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string SettingWindowDeviceASIOTitle {
            get {
                return ResourceManager.GetString("SettingWindowDeviceASIOTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DirectSound ドライバ に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string SettingWindowDeviceDSContent {
            get {
                return ResourceManager.GetString("SettingWindowDeviceDSContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   全般的なオーディオドライバーの詳細設定 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string SettingWindowDeviceDSHelp {
            get {
                return ResourceManager.GetString("SettingWindowDeviceDSHelp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   100～300 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string SettingWindowDeviceDSLatencyContent {
            get {
                return ResourceManager.GetString("SettingWindowDeviceDSLatencyContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   多少の遅延が発生する場合は、この値を変更してください に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string SettingWindowDeviceDSLatencyHelp {
            get {
                return ResourceManager.GetString("SettingWindowDeviceDSLatencyHelp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DirectSound Audio ドライバー に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string SettingWindowDeviceDSTitle {
            get {
                return ResourceManager.GetString("SettingWindowDeviceDSTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プレイリスト読込み に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string SettingWindowDeviceLoadPlaylistContent {
            get {
                return ResourceManager.GetString("SettingWindowDeviceLoadPlaylistContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プレイリストを起動時に読み込みます に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string SettingWindowDeviceLoadPlaylistHelp {
            get {
                return ResourceManager.GetString("SettingWindowDeviceLoadPlaylistHelp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   初期値は、11025 です に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string SettingWindowDeviceNote1 {
            get {
                return ResourceManager.GetString("SettingWindowDeviceNote1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プレイリストに相対パスを含める に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string SettingWindowDeviceRelativePathContent {
            get {
                return ResourceManager.GetString("SettingWindowDeviceRelativePathContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プレイリストに相対パスを含める に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string SettingWindowDeviceRelativePathHelp {
            get {
                return ResourceManager.GetString("SettingWindowDeviceRelativePathHelp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プレイリスト保存 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string SettingWindowDeviceSavePlaylistContent {
            get {
                return ResourceManager.GetString("SettingWindowDeviceSavePlaylistContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ソフトウェア終了時に、プレイリストを保存します に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string SettingWindowDeviceSavePlaylistHelp {
            get {
                return ResourceManager.GetString("SettingWindowDeviceSavePlaylistHelp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ミリ秒 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string SettingWindowDeviceSleepContent {
            get {
                return ResourceManager.GetString("SettingWindowDeviceSleepContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   再生停止の遅延 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string SettingWindowDeviceSleepHelp {
            get {
                return ResourceManager.GetString("SettingWindowDeviceSleepHelp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   WASAPI ドライバー に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string SettingWindowDeviceWASAPIContent {
            get {
                return ResourceManager.GetString("SettingWindowDeviceWASAPIContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   WASAPI占有モード に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string SettingWindowDeviceWASAPIExcluciveContent {
            get {
                return ResourceManager.GetString("SettingWindowDeviceWASAPIExcluciveContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   WASAPI占有モード に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string SettingWindowDeviceWASAPIExcluciveHelp {
            get {
                return ResourceManager.GetString("SettingWindowDeviceWASAPIExcluciveHelp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   全般的なオーディオドライバーの詳細設定 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string SettingWindowDeviceWASAPIHelp {
            get {
                return ResourceManager.GetString("SettingWindowDeviceWASAPIHelp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   レイテンシ に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string SettingWindowDeviceWASAPILatencyContent {
            get {
                return ResourceManager.GetString("SettingWindowDeviceWASAPILatencyContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   多少の遅延が発生する場合は、この値を変更してください に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string SettingWindowDeviceWASAPILatencyHelp {
            get {
                return ResourceManager.GetString("SettingWindowDeviceWASAPILatencyHelp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   WASAPI Audio ドライバー に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string SettingWindowDeviceWASAPITitle {
            get {
                return ResourceManager.GetString("SettingWindowDeviceWASAPITitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   WaveOut ドライバ に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string SettingWindowDeviceWaveOutContent {
            get {
                return ResourceManager.GetString("SettingWindowDeviceWaveOutContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   直接出力音声ドライバーの詳細設定 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string SettingWindowDeviceWaveOutHelp {
            get {
                return ResourceManager.GetString("SettingWindowDeviceWaveOutHelp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   WaveOut ドライバー に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string SettingWindowDeviceWaveOutTite {
            get {
                return ResourceManager.GetString("SettingWindowDeviceWaveOutTite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   表示言語 は、システム標準の言語と、日本語、英語に変更できます。 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string SettingWindowLanguageHelp {
            get {
                return ResourceManager.GetString("SettingWindowLanguageHelp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   表示言語 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string SettingWindowLanguageText {
            get {
                return ResourceManager.GetString("SettingWindowLanguageText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   OK に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string SettingWindowOkToolTip {
            get {
                return ResourceManager.GetString("SettingWindowOkToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   再生回数をクリア に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string SettingWindowPlayCountClearHelp {
            get {
                return ResourceManager.GetString("SettingWindowPlayCountClearHelp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   クリア に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string SettingWindowPlayCountClerButton {
            get {
                return ResourceManager.GetString("SettingWindowPlayCountClerButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   曲の再生開始から 60 秒以上経過する、または曲の再生を完了すると再生回数が +1 されます。 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string SettingWindowPlayCountHelp {
            get {
                return ResourceManager.GetString("SettingWindowPlayCountHelp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   再生回数 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string SettingWindowPlayCountText {
            get {
                return ResourceManager.GetString("SettingWindowPlayCountText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   再生で使用するサウンドドライバー は、5 つのドライバーから選ぶことができます。 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string SettingWindowSoundDriverHelp {
            get {
                return ResourceManager.GetString("SettingWindowSoundDriverHelp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   再生で使用するサウンドドライバー に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string SettingWindowSoundDriverText {
            get {
                return ResourceManager.GetString("SettingWindowSoundDriverText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   環境設定 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string SettingWindowTitle {
            get {
                return ResourceManager.GetString("SettingWindowTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   起動中 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string StartUpWindowTitle {
            get {
                return ResourceManager.GetString("StartUpWindowTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   起動中 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string StartUpWindowTLoading {
            get {
                return ResourceManager.GetString("StartUpWindowTLoading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   アルバム に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string TagsWindowAlbum {
            get {
                return ResourceManager.GetString("TagsWindowAlbum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   アルバムアーティスト に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string TagsWindowAlubumArtist {
            get {
                return ResourceManager.GetString("TagsWindowAlubumArtist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   アーティスト に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string TagsWindowArtist {
            get {
                return ResourceManager.GetString("TagsWindowArtist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   コメント に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string TagsWindowComment {
            get {
                return ResourceManager.GetString("TagsWindowComment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ディスク番号 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string TagsWindowDisc {
            get {
                return ResourceManager.GetString("TagsWindowDisc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ファイル名 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string TagsWindowFileTitle {
            get {
                return ResourceManager.GetString("TagsWindowFileTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ジャンル に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string TagsWindowGenre {
            get {
                return ResourceManager.GetString("TagsWindowGenre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   画像 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string TagsWindowImage {
            get {
                return ResourceManager.GetString("TagsWindowImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   音楽タグ編集 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string TagsWindowTitle {
            get {
                return ResourceManager.GetString("TagsWindowTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   トラック番号 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string TagsWindowTrack {
            get {
                return ResourceManager.GetString("TagsWindowTrack", resourceCulture);
            }
        }
        
        /// <summary>
        ///   リリース年 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string TagsWindowYear {
            get {
                return ResourceManager.GetString("TagsWindowYear", resourceCulture);
            }
        }
        
        /// <summary>
        ///   閉じる に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string UnhandledErrorWindowCloseToolTip {
            get {
                return ResourceManager.GetString("UnhandledErrorWindowCloseToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   クリップボードにコピー に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string UnhandledErrorWindowCopyContent {
            get {
                return ResourceManager.GetString("UnhandledErrorWindowCopyContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   このエラーの内容をクリップボードにコピーします に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string UnhandledErrorWindowCopyToolTip {
            get {
                return ResourceManager.GetString("UnhandledErrorWindowCopyToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   原因不明のエラーでソフトウェアが強制終了しました に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string UnhandledErrorWindowInfo {
            get {
                return ResourceManager.GetString("UnhandledErrorWindowInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   エラー に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string UnhandledErrorWindowTItle {
            get {
                return ResourceManager.GetString("UnhandledErrorWindowTItle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   キャンセル に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string VolumeEffectWindowCancelToolTip {
            get {
                return ResourceManager.GetString("VolumeEffectWindowCancelToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   0.0（最小）から 1.0（最大）で指定する文章です に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string VolumeEffectWindowHint {
            get {
                return ResourceManager.GetString("VolumeEffectWindowHint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   追加 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string VolumeEffectWindowOkToolTip {
            get {
                return ResourceManager.GetString("VolumeEffectWindowOkToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   音量の変更エフェクトの追加 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string VolumeEffectWindowTitle {
            get {
                return ResourceManager.GetString("VolumeEffectWindowTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   音量 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string VolumeEffectWindowVolumeValue {
            get {
                return ResourceManager.GetString("VolumeEffectWindowVolumeValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   音量の値を入力してください。 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string VolumelEffectWindowImportant {
            get {
                return ResourceManager.GetString("VolumelEffectWindowImportant", resourceCulture);
            }
        }
        
        /// <summary>
        ///   エフェクトに範囲が設定されていません。設定が出来てからエフェクトを追加してください。 に類似した型付きローカリズム ソース (.resx) を検索します。
        /// </summary>
        public static string VolumelEffectWindowImportant2 {
            get {
                return ResourceManager.GetString("VolumelEffectWindowImportant2", resourceCulture);
            }
        }
    }
}
