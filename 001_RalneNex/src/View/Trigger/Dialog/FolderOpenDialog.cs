/*
 * Wraps DialogUtil.OpenFolderDialog as an IDialog: ShowDialog keeps the returned folder in _folder
 * and reports true only for an Ok result.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using RalneNex.Util;

namespace RalneNex.View.Trigger.Dialog;
public class FolderOpenDialog : IDialog
{
    readonly string? _title;
    readonly string? _selectedFolder;
    string? _folder;

    public FolderOpenDialog(string? title, string? selectedFolder) {
        _title = title;
        _selectedFolder = selectedFolder;
        _folder = null;
    }

    public async Task<bool> ShowDialog(Window form) {
        bool ret;
        if (DialogUtil.OpenFolderDialog(_title!, _selectedFolder!, out _folder, form) == DialogUtil.CommonDialogResult.Ok) {
            ret = true;
        } else {
            ret = false;
        }
        await Task.Run(() => { });
        return ret;
    }

    public List<T>? GetSelectItems<T>() {
        if (_folder!=null) {
            // Returns the folder as a one-item list; T must be string or the cast throws, and the
            // result is null while no folder is set.
            return [(T)(object)_folder];    
        }
        return null;                
    }                 
}
