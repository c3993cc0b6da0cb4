/*
 * View model for a one-button dialog. The base class binds its commands to controller methods of
 * the same name. Title, Icon, OkText and Message are dependency properties whose changes reach
 * that controller.
 */
using System.Windows.Input;
using RalneNex.Model.AttributeModel;

namespace RalneNex.ViewModel.Dialog;

/// <summary>
/// OK ダイアログのビューモデル
/// </summary>
public class CustomOkDialogViewModel : AbstractViewModel
{
    /// <summary>
    /// Filled by AbstractViewModel's constructor when the controller has a method with the same
    /// name.
    /// </summary>
    public ICommand? ContentRenderedCommand { get; set; }
    public ICommand? OkCommand { get; set; }

    [DependencyProperty]
    public string? Title { get => GetPropertyValue<string?>(); set => SetPropertyValue(value); }

    /// <summary>
    /// アイコン(Segoe Fluent Icons の文字)
    /// </summary>
    [DependencyProperty]
    public char Icon { get => GetPropertyValue<char>(); set => SetPropertyValue(value); }

    [DependencyProperty]
    public string? OkText { get => GetPropertyValue<string?>(); set => SetPropertyValue(value); }

    [DependencyProperty]
    public string? Message { get => GetPropertyValue<string?>(); set => SetPropertyValue(value); }
}
