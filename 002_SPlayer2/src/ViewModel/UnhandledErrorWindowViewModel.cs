using RalneNex.Model.AttributeModel;
using RalneNex.ViewModel;
using System.Windows.Input;

namespace SPlayer2.ViewModel;

/// <summary>
/// View model for the unhandled error window; CopyCommand copies the text held in ErrorStackTrace.
/// </summary>
internal class UnhandledErrorWindowViewModel:AbstractViewModel
{
    /// <summary>
    /// OK Button
    /// </summary>
    public ICommand OkCommand {  get; set; }

    /// <summary>
    /// Copy Button
    /// </summary>
    public ICommand CopyCommand { get; set; }

    /// <summary>
    /// Error StackTrace
    /// </summary>
    [DependencyProperty]
    public string ErrorStackTrace
    {
        // Holds the full trace text shown to the user.
        get=>GetPropertyValue<string>();
        set=>SetPropertyValue(value);
    }
}
