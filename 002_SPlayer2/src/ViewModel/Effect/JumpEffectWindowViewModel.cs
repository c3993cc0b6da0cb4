using RalneNex.Model.AttributeModel;
using RalneNex.ViewModel;
using System.Windows.Controls;
using System.Windows.Input;

namespace SPlayer2.ViewModel.Effect;

/// <summary>
/// View model for the jump effect dialog; the caller reads IsOk after close.
/// </summary>
internal class JumpEffectWindowViewModel:AbstractViewModel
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
    /// Slider Value Change Command
    /// </summary>
    public ICommand SliderValueChangeCommand {  get; set; }
    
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
        // Length in minutes; the slider maximum and CurrentTick share this unit.
        get=>GetPropertyValue<double>();
        set=>SetPropertyValue(value);
    }

    /// <summary>
    /// Tick Frequency
    /// </summary>
    [DependencyProperty]
    public double TickFrequency
    {
        // Spacing of the slider ticks, in the same unit as AudioLength.
        get => GetPropertyValue<double>();
        set => SetPropertyValue( value );
    }

    /// <summary>
    /// Current Position
    /// </summary>
    [DependencyProperty]
    public double CurrentTick
    {
        get=>GetPropertyValue<double>();
        set=>SetPropertyValue(value);
    }

    /// <summary>
    /// Slider Position
    /// </summary>
    [DependencyProperty]
    public double SliderValue
    {
        // Changes run through SliderValueChangeCommand; this value is the jump point the dialog
        // returns.
        get=>GetPropertyValue<double>();
        set=>SetPropertyValue(value);
    }
}
