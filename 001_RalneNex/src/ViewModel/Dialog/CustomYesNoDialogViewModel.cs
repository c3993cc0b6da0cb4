/*
 * View model for a two-button dialog, built the same way as the OK dialog: commands bind to
 * controller methods of the same name, and the text and icon values are dependency properties.
 * IsYes is a plain property, so setting it triggers no controller callback.
 */
using System.Windows.Input;
using RalneNex.Model.AttributeModel;

namespace RalneNex.ViewModel.Dialog;

/// <summary>
/// はい／いいえダイアログのビューモデル
/// </summary>
public class CustomYesNoDialogViewModel : AbstractViewModel
{
    /// <summary>
    /// Stays null when the controller lacks a method with the same name.
    /// </summary>
    public ICommand? ContentRenderedCommand { get; set; }
    public ICommand? YesCommand { get; set; }
    public ICommand? NoCommand { get; set; }

    [DependencyProperty]
    public string? Title { get => GetPropertyValue<string?>(); set => SetPropertyValue(value); }

    [DependencyProperty]
    public char Icon { get => GetPropertyValue<char>(); set => SetPropertyValue(value); }

    [DependencyProperty]
    public string? YesText { get => GetPropertyValue<string?>(); set => SetPropertyValue(value); }

    [DependencyProperty]
    public string? NoText { get => GetPropertyValue<string?>(); set => SetPropertyValue(value); }

    [DependencyProperty]
    public string? Message { get => GetPropertyValue<string?>(); set => SetPropertyValue(value); }

    /// <summary>
    /// 「はい」が押されたか
    /// </summary>
    public bool IsYes { get; set; }
}
