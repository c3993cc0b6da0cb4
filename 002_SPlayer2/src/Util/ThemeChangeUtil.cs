using System.Windows;
using static SPlayer2.Model.Define;

namespace SPlayer2.Util;

/// <summary>
/// テーマ変更ユーティリティの機能を提供します。
/// </summary>
internal class ThemeChangeUtil
{
    /// <summary>
    /// アプリケーションのテーマを変更します。
    /// </summary>
    /// <param name="appTheme">変更するアプリケーションのテーマ情報</param>
    /// <returns>
    /// 変更後のテーマ情報
    /// </returns>
    public static ThemeMode ChangeTheme(AppTheme appTheme)
    {
        // Any value other than Light or Dark, including unknown ones, follows the system theme.
        return appTheme switch
        {
            AppTheme.Light => ThemeMode.Light,
            AppTheme.Dark => ThemeMode.Dark,
            _ => ThemeMode.System,
        };
    }
}
