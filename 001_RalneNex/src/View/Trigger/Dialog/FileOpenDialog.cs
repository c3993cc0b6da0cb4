/*
 * Wraps DialogUtil.OpenFileDialog as an IDialog. ShowDialog opens the picker with the stored
 * title, filter and start folder, and keeps the returned paths in _files. It reports true only for
 * an Ok result, and GetSelectItems returns those paths afterwards.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using RalneNex.Util;

namespace RalneNex.View.Trigger.Dialog;
public class FileOpenDialog : IDialog
{
    readonly string? _title;
    readonly string? _extentionName;
    readonly string[]? _extentions;
    readonly string? _selectedFolder;
    List<string>? _files;

    public FileOpenDialog(string? title, string? extentionName, string[]? extentions, string? selectedFolder) {
        _title = title;
        _extentionName = extentionName;
        _extentions = extentions;
        _selectedFolder = selectedFolder;
        _files = null;
    }

    public async Task<bool> ShowDialog(Window form) {
        bool ret;
        if (DialogUtil.OpenFileDialog(_title!, _extentionName!, _extentions!, _selectedFolder!, out _files, form) == DialogUtil.CommonDialogResult.Ok) {
            ret = true;
        } else {
            ret = false;
        }
        await Task.Run(() => { });
        return ret;
    }

    public List<T>? GetSelectItems<T>() {
        // The cast through object works only when T is string; any other T throws unless _files is
        // null.
        return (List<T>?)(object?)_files;
    }
}
