using RalneNex.Model.AttributeModel;
using RalneNex.ViewModel;
using System.Windows.Input;

namespace SPlayer2.ViewModel.Effect;

/// <summary>
/// View model for the pause effect dialog; the caller reads IsOk after close.
/// </summary>
internal class PauseEffectWindowViewModel:AbstractViewModel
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
        // Length in minutes, the scale used by the slider and CurrentTick.
        get=>GetPropertyValue<double>();
        set=>SetPropertyValue(value);
    }

    /// <summary>
    /// Tick Frequency
    /// </summary>
    [DependencyProperty]
    public double TickFrequency
    {
        // Tick spacing, in the same unit as AudioLength.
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
        // Changes run through SliderValueChangeCommand; this is the pause point read on OK.
        get=>GetPropertyValue<double>();
        set=>SetPropertyValue(value);
    }
}
