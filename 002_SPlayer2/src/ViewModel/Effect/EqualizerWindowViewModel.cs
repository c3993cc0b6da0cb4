using RalneNex.Model.AttributeModel;
using RalneNex.ViewModel;
using System.Windows.Input;
using SPlayer2.Model.EqualizerData;
using System.Collections.ObjectModel;

namespace SPlayer2.ViewModel.Effect;

/// <summary>
/// View model for the equalizer dialog with presets and ten band gains, from H70 to H16K.
/// </summary>
internal class EqualizerWindowViewModel:AbstractViewModel
{
    /// <summary>
    /// Load Command
    /// </summary>
    public ICommand LoadCommand {  get; set; }

    /// <summary>
    /// Ok Button Command
    /// </summary>
    public ICommand OkCommand {  get; set; }

    /// <summary>
    /// Cancel Button Command
    /// </summary>
    public ICommand CancelCommand { get; set; }

    /// <summary>
    /// Preset Change Command
    /// </summary>
    public ICommand PresetChangeCommand {  get; set; }

    /// <summary>
    /// Preset Value Change OK Button Command
    /// </summary>
    public ICommand PresetOkCommand {  get; set; }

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
        // Length in minutes, the unit shared with TickFrequency and CurrentTick.
        get => GetPropertyValue<double>();
        set => SetPropertyValue( value );
    }

    /// <summary>
    /// Tick Frequency
    /// </summary>
    [DependencyProperty]
    public double TickFrequency
    {
        get => GetPropertyValue<double>();
        set => SetPropertyValue( value );
    }

    /// <summary>
    /// Current Position
    /// </summary>
    [DependencyProperty]
    public double CurrentTick
    {
        get => GetPropertyValue<double>();
        set => SetPropertyValue( value );
    }

    /// <summary>
    /// Presets
    /// </summary>
    [DependencyProperty]
    public ObservableCollection<EqualizerFileModel> Prisets
    {
        // An observable collection, so presets added in place appear in the selector without
        // replacing the list.
        get=>GetPropertyValue<ObservableCollection<EqualizerFileModel>>();
        set=>SetPropertyValue(value);
    }

    /// <summary>
    /// Select Preset
    /// </summary>
    [DependencyProperty]
    public EqualizerFileModel SelectPriset
    {
        // Changing it goes through PresetChangeCommand, which loads the band values.
        get=>GetPropertyValue<EqualizerFileModel>();
        set=>SetPropertyValue(value);
    }

    /// <summary>
    /// H70
    /// </summary>
    [DependencyProperty]
    public double H70
    {
        // One band value per property; the name gives the band, so H1K is 1 kHz. Presets must set
        // all ten to be fully applied.
        get=>GetPropertyValue<double>();
        set=>SetPropertyValue(value);
    }

    /// <summary>
    /// H180
    /// </summary>
    [DependencyProperty]
    public double H180
    {
        get=>GetPropertyValue<double>();
        set=>SetPropertyValue( value );
    }

    /// <summary>
    /// H320
    /// </summary>
    [DependencyProperty]
    public double H320
    {
        get=>GetPropertyValue<double>();
        set=>SetPropertyValue(value);
    }

    /// <summary>
    /// H600
    /// </summary>
    [DependencyProperty]
    public double H600
    {
        get=>GetPropertyValue<double>();
        set=>SetPropertyValue(value);
    }

    /// <summary>
    /// H1K
    /// </summary>
    [DependencyProperty]
    public double H1K
    {
        get=>GetPropertyValue<double>();
        set=>SetPropertyValue(value);
    }

    /// <summary>
    /// H3K
    /// </summary>
    [DependencyProperty]
    public double H3K
    {
        get=>GetPropertyValue<double>();
        set=>SetPropertyValue(value);
    }

    /// <summary>
    /// H6K
    /// </summary>
    [DependencyProperty]
    public double H6K
    {
        get=>GetPropertyValue<double>();
        set=>SetPropertyValue(value);
    }

    /// <summary>
    /// H12K
    /// </summary>
    [DependencyProperty]
    public double H12K
    {
        get=>GetPropertyValue<double>();
        set=>SetPropertyValue(value);
    }

    /// <summary>
    /// H14K
    /// </summary>
    [DependencyProperty]
    public double H14K
    {
        get=>GetPropertyValue<double>();
        set=>SetPropertyValue(value);
    }

    /// <summary>
    /// H16K
    /// </summary>
    [DependencyProperty]
    public double H16K
    {
        get=>GetPropertyValue<double>();
        set=>SetPropertyValue(value);
    }
}
