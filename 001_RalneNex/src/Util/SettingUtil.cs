/*
 * Keeps one lazily loaded settings object per T, read from the XML file at SavePath through
 * XmlOutUtil and written back by SaveSetting. Callers get the shared instance from GetInstance and
 * call SaveSetting after changing Setting.
 */
using System.IO;
using System.Diagnostics;
using System.Reflection;

namespace RalneNex.Util;

/// <summary>
/// 設定ファイル(XML)の読み書き
/// 設定は %LOCALAPPDATA%\会社名\製品名\Setting.xml に保存されます。
/// </summary>
public class SettingUtil<T> where T : class, new()
{
    static SettingUtil<T>? _instance;

    /// <summary>
    /// 設定ファイルのパス(最初の GetInstance より前に変えた場合はそのパスを使います)
    /// </summary>
    public static string SavePath { get; set; } = DefaultSavePath();

    public T Setting { get; private set; } = new();

    public static SettingUtil<T> GetInstance()
    {
        if (_instance == null)
        {
            var util = new SettingUtil<T>();
            // When the file is missing, Setting stays a fresh T with its default values.
            if (File.Exists(SavePath))
            {
                util.Setting = XmlOutUtil.ReadXml<T>(SavePath) ?? new();
            }
            _instance = util;
        }
        return _instance;
    }

    public void SaveSetting()
    {
        lock (this)
        {
            // The folder is created first because File.Create cannot make missing directories.
            // SavePath is read again here, so a later change to it moves where saving goes.
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(SavePath))!);
            XmlOutUtil.WriteXml(SavePath, Setting);
        }
    }

    static string DefaultSavePath()
    {
        var assembly = Assembly.GetEntryAssembly();
        // With no entry assembly or an empty Location, the company and product parts become empty
        // strings. Path.Combine skips empty parts, so Setting.xml then lands directly under the
        // local application data folder.
        var info = assembly != null && assembly.Location != "" ? FileVersionInfo.GetVersionInfo(assembly.Location) : null;
        return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
            info?.CompanyName ?? "", info?.ProductName ?? "", "Setting.xml");
    }
}
