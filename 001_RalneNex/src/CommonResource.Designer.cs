namespace RalneNex {
    using System;
    
    
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class CommonResource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal CommonResource() {
        }

        /// <summary>
        ///   このクラスが保持しているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RalneNex.CommonResource", typeof(CommonResource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   このリソース クラスを使用して、すべてのリソース ルックアップの現在のスレッドの CurrentUICulture
        ///   プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   [標準] のような検索された型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string REPLACE_STRING {
            get {
                return ResourceManager.GetString("REPLACE_STRING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   アイコンを見つけられませんでした。のような検索された型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Systemicon_SIID_ERROR {
            get {
                return ResourceManager.GetString("Systemicon_SIID_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &quot;/icon&quot; のような検索された型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string SystemIcon_SIID_HELP {
            get {
                return ResourceManager.GetString("SystemIcon_SIID_HELP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &quot;/icon&quot; のような検索された型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string SystemIcon_SIID_INFO {
            get {
                return ResourceManager.GetString("SystemIcon_SIID_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ごみ箱が空です。のような検索された型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string SystemIcon_SIID_RECYCLER {
            get {
                return ResourceManager.GetString("SystemIcon_SIID_RECYCLER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &quot;/icon&quot; のような検索された型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Systemicon_SIID_WARNING {
            get {
                return ResourceManager.GetString("Systemicon_SIID_WARNING", resourceCulture);
            }
        }
    }
}
