/*
 * Starts the application. It records whether this is the first process and loads settings, then
 * applies the saved language before any message is read. It prepares the database and theme and
 * opens the StartUp window. Uncaught dispatcher exceptions are shown in an error window instead of
 * ending the process.
 */
using System.Windows;
using System.Windows.Threading;
using RalneNex.Util;
using SPlayer2.Service;
using SPlayer2.Setting;
using SPlayer2.Util;
using SPlayer2.View;
using SPlayer2.ViewModel;

namespace SPlayer2;

/// <summary>
/// アプリケーションの開始処理
/// 設定・言語・データベース・テーマを準備し、スプラッシュ画面(StartUp)を開きます。
/// </summary>
public partial class App : Application
{
    /// <summary>
    /// 最初のプロセスが持ち続ける名前付きミューテックス
    /// </summary>
    private static Mutex? _processMutex;

    protected override void OnStartup(StartupEventArgs e)
    {
        // The mutex is created already owned, and isFirstProcess is false when another process
        // already holds the name. The static field keeps the handle open for the life of this
        // process.
        _processMutex = new Mutex(true, "SPlayer2_FirstProcess", out bool isFirstProcess);
        InternalDataService.GetInstance().DataModel.IsFirstProcess = isFirstProcess;

        var setting = SettingUtil<SettingModel>.GetInstance().Setting;
        XmlMessageUtil.Language = setting.Language;

        DataBaseUtil.SetupDataBase();

        ThemeMode = ThemeChangeUtil.ChangeTheme(setting.ApplicationTheme);
        base.OnStartup(e);
        new StartUp().Show();
    }

    /// <summary>
    /// 捕捉されなかった例外をスタックトレース付きでエラー画面に表示します。
    /// </summary>
    private void OnDispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
    {
        e.Handled = true;
        var win = new UnhandledErrorWindow();
        ((UnhandledErrorWindowViewModel)win.DataContext).ErrorStackTrace = e.Exception.ToString();
        win.ShowDialog();
    }
}
