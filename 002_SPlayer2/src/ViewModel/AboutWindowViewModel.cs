using System.Collections.Generic;
using System.Windows.Input;
using RalneNex.Model.AttributeModel;
using RalneNex.ViewModel;
using SPlayer2.Model;

namespace SPlayer2.ViewModel;

internal partial class AboutWindowViewModel : AbstractViewModel
{
    /// <summary>
    /// The key comes from nameof, so renaming this property also changes the stored key and the
    /// name bindings must use.
    /// </summary>
    [DependencyProperty]
    public List<LicenseItem> LicanseDatas
    {
        get => GetPropertyValue<List<LicenseItem>>(nameof(LicanseDatas));
        set => SetPropertyValue(value, nameof(LicanseDatas));
    }

    [DependencyProperty]
    public LicenseItem SelectedItem
    {
        get => GetPropertyValue<LicenseItem>(nameof(SelectedItem));
        set => SetPropertyValue(value, nameof(SelectedItem));
    }

    [DependencyProperty]
    public string VersionText
    {
        get => GetPropertyValue<string>(nameof(VersionText));
        set => SetPropertyValue(value, nameof(VersionText));
    }

    [DependencyProperty]
    public string CopyRightText
    {
        get => GetPropertyValue<string>(nameof(CopyRightText));
        set => SetPropertyValue(value, nameof(CopyRightText));
    }

    /// <summary>
    /// The commands are plain auto-properties that raise no change notification from this class, so
    /// each must be assigned before the view reads it.
    /// </summary>
    public ICommand ContentRenderedCommand { get; set; }

    public ICommand SelectionChangedCommand { get; set; }

    public ICommand GotoEikiSoftCommand { get; set; }

    public ICommand OkCommand { get; set; }
}
