using RalneNex.Model.AttributeModel;
using RalneNex.ViewModel;
using System.Windows.Input;

namespace SPlayer2.ViewModel.Effect;

/// <summary>
/// View model for the balance effect dialog; the caller reads IsOk after close.
/// </summary>
internal class BalanceEffectWindowViewModel:AbstractViewModel
{
    /// <summary>
    /// Ok Button Command
    /// </summary>
    public ICommand OkCommand {  get; set; }

    /// <summary>
    /// Cancel Button Command
    /// </summary>
    public ICommand CancelCommand {  get; set; }

    /// <summary>
    /// OK Button Click Flag
    /// </summary>
    public bool IsOk { get; set; }

    /// <summary>
    /// Audio Length (Min)
    /// </summary>
    [DependencyProperty]
    public double AudioLength
    {
        // Length in minutes, per its own comment; it sets the slider range, so TickFrequency and
        // CurrentTick use the same unit.
        get=>GetPropertyValue<double>();
        set=>SetPropertyValue( value );
    }

    /// <summary>
    /// Tick Frequency
    /// </summary>
    [DependencyProperty]
    public double TickFrequency
    {
        get=>GetPropertyValue<double>();
        set=>SetPropertyValue( value );
    }

    /// <summary>
    /// Current Position
    /// </summary>
    [DependencyProperty]
    public double CurrentTick
    {
        // Playback position on the same scale as AudioLength.
        get=>GetPropertyValue<double>();
        set=>SetPropertyValue(value);
    }

    /// <summary>
    /// Slider Position
    /// </summary>
    [DependencyProperty]
    public double SliderValue
    {
        // Independent of CurrentTick, so the chosen point survives while playback moves.
        get=>GetPropertyValue<double>();
        set=>SetPropertyValue(value);
    }
}
