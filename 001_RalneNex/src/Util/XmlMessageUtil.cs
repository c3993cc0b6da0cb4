/*
 * Looks up UI messages by Id from the language XML files in the Language folder beside the
 * executable. The first lookup picks the file whose Label matches Language, or else the first
 * label in sorted order, and caches all of its messages. Setting Language drops the cache, so the
 * next lookup reloads from the newly chosen file.
 */
using System.IO;
using System.Xml.Linq;
using RalneNex.Model;

namespace RalneNex.Util;

/// <summary>
/// 言語ファイル(実行ファイルと同じ場所の Language\*.xml)からメッセージを取得します。
/// 言語ファイルの形式: &lt;Messages Label="表示名"&gt;&lt;Message Id="ID"&gt;本文({0} は引数)&lt;/Message&gt;…&lt;/Messages&gt;
/// </summary>
public static class XmlMessageUtil
{
    static readonly string LanguageFolder = Path.Combine(AppContext.BaseDirectory, "Language");
    static Dictionary<string, string>? _messages;
    static string? _language;

    /// <summary>
    /// 使用する言語の表示名(見つからない場合は最初の言語ファイル)
    /// </summary>
    public static string? Language
    {
        get => _language;
        set
        {
            _language = value;
            _messages = null;
        }
    }

    /// <summary>
    /// 言語ファイルの一覧(キーは表示名)
    /// </summary>
    public static IDictionary<string, LanguageFileModel> GetLanguages()
    {
        var languages = new SortedDictionary<string, LanguageFileModel>();
        if (Directory.Exists(LanguageFolder))
        {
            foreach (var path in Directory.GetFiles(LanguageFolder, "*.xml"))
            {
                // Files without a root Label attribute are skipped. When two files share a label,
                // the one enumerated later replaces the earlier one.
                var label = (string?)XDocument.Load(path).Root?.Attribute("Label");
                if (label != null)
                {
                    languages[label] = new LanguageFileModel { Label = label, FilePath = path };
                }
            }
        }
        return languages;
    }

    public static string GetMessageAsAid(string id)
    {
        if (_messages == null)
        {
            var languages = GetLanguages();
            var file = _language != null && languages.TryGetValue(_language, out var lang) ? lang : languages.Values.FirstOrDefault();
            // With no language file the table is empty. Each Message element needs a distinct,
            // non-null Id, or ToDictionary throws.
            _messages = file == null ? [] : XDocument.Load(file.FilePath).Root!.Elements("Message")
                .ToDictionary(e => (string)e.Attribute("Id")!, e => e.Value);
        }
        // Unknown ids return an empty string rather than failing.
        return _messages.TryGetValue(id, out var message) ? message : string.Empty;
    }

    public static string GetMessageAsAid(string id, params string[] args)
    {
        // For example, a message "Track {0}" with the argument "3" gives "Track 3".
        return string.Format(GetMessageAsAid(id), args);
    }
}
