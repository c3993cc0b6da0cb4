/*
 * Wraps WPF message boxes and the Win32 open, save and folder dialogs behind small enums. Message
 * boxes use the owner window's title as their caption and map MessageKind to an icon. The file and
 * folder methods return Ok only when the dialog's ShowDialog returns true. On cancel or close
 * their out values are an empty list or empty string, so callers can test the result and still
 * read an initialized value.
 */
using System.Windows;

namespace RalneNex.Util;

/// <summary>
/// 標準のメッセージボックスとファイル・フォルダ選択ダイアログ
/// </summary>
public static class DialogUtil
{
    public enum MessageKind
    {
        Error,
        Information,
        Question,
        Exclamation,
    }

    public enum CommonDialogResult
    {
        Ok,
        Cancel,
    }

    /// <summary>
    /// Exclamation is the fallback arm, so any kind not listed, including MessageKind.Exclamation
    /// itself, shows the exclamation icon.
    /// </summary>
    static MessageBoxImage ToImage(MessageKind kind) => kind switch
    {
        MessageKind.Error => MessageBoxImage.Error,
        MessageKind.Information => MessageBoxImage.Information,
        MessageKind.Question => MessageBoxImage.Question,
        _ => MessageBoxImage.Exclamation,
    };

    public static void ShowDialogOk(Window owner, MessageKind kind, string message)
    {
        MessageBox.Show(owner, message, owner.Title, MessageBoxButton.OK, ToImage(kind));
    }

    public static MessageBoxResult ShowDialogYesNo(Window owner, MessageKind kind, string message)
    {
        return MessageBox.Show(owner, message, owner.Title, MessageBoxButton.YesNo, ToImage(kind));
    }

    /// <summary>
    /// Builds a single filter entry: extName Audio with [".mp3", ".wav"] gives "Audio|*.mp3;*.wav".
    /// Null or empty exts give an empty filter, and the dialog then lists all files.
    /// </summary>
    static string Filter(string extName, string[]? exts) =>
        exts == null || exts.Length == 0 ? string.Empty : $"{extName}|{string.Join(";", exts.Select(e => "*" + e))}";

    public static CommonDialogResult OpenFileDialog(string title, string extName, string[] exts, string initDir, out List<string> files, Window owner)
    {
        // Multiselect lets FileNames hold several paths, and all of them are copied into files.
        var dialog = new Microsoft.Win32.OpenFileDialog { Title = title, Filter = Filter(extName, exts), InitialDirectory = initDir, Multiselect = true };
        var ok = dialog.ShowDialog(owner) == true;
        files = ok ? [.. dialog.FileNames] : [];
        return ok ? CommonDialogResult.Ok : CommonDialogResult.Cancel;
    }

    public static CommonDialogResult SaveFileDialog(string title, string extName, string[] exts, string initDir, out List<string> files, Window owner)
    {
        var dialog = new Microsoft.Win32.SaveFileDialog { Title = title, Filter = Filter(extName, exts), InitialDirectory = initDir };
        var ok = dialog.ShowDialog(owner) == true;
        files = ok ? [dialog.FileName] : [];
        return ok ? CommonDialogResult.Ok : CommonDialogResult.Cancel;
    }

    public static CommonDialogResult OpenFolderDialog(string title, string initDir, out string folder, Window owner)
    {
        var dialog = new Microsoft.Win32.OpenFolderDialog { Title = title, InitialDirectory = initDir };
        var ok = dialog.ShowDialog(owner) == true;
        folder = ok ? dialog.FolderName : string.Empty;
        return ok ? CommonDialogResult.Ok : CommonDialogResult.Cancel;
    }
}
