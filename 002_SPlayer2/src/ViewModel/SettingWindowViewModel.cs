using System.Collections.Generic;
using RalneNex.Model;
using RalneNex.Model.AttributeModel;
using RalneNex.ViewModel;
using SPlayer2.Model;
using static SPlayer2.Model.Define;
using SPlayer2.Model.OutDevice;
using SPlayer2.Setting;
using SPlayer2.Util;
using System.Windows.Input;
using static SPlayer2.Setting.SettingModel;
using static SPlayer2.Util.ColorChangeUtil;

namespace SPlayer2.ViewModel;

/// <summary>
/// View model for the settings dialog. IsOk and IsExecutedClear are plain properties read by the
/// caller after close, not bound values.
/// </summary>
class SettingWindowViewModel : AbstractViewModel
{
    /// <summary>
    /// Load Command
    /// </summary>
    public ICommand LoadedCommand {  get; set; }

    /// <summary>
    /// Finish Create UI
    /// </summary>
    public ICommand ContentRenderedCommand { get; set; }

    /// <summary>
    /// Audino out selecttion Change
    /// </summary>
    public ICommand AudioDeviceSelectionChangeCommand { get; set;}

    /// <summary>
    /// OK Click
    /// </summary>
    public ICommand OkCommand {  get; set; }

    /// <summary>
    /// Cancel Click
    /// </summary>
    public ICommand CancelCommand {  get; set;}

    /// <summary>
    /// Clear PlayCount
    /// </summary>
    public ICommand ClearPlayCountCommand {  get; set;}

    /// <summary>
    /// OK Fllg
    /// </summary>
    public bool IsOk {  get; set; }

    /// <summary>
    /// Clear Executed Flug
    /// </summary>
    public bool IsExecutedClear {  get; set; }

    /// <summary>
    /// All Languages
    /// </summary>
    [DependencyProperty]
    public List<LanguageFileModel> Languages
    {
        // Replace the whole list to notify the view; changes made inside the list go unseen.
        get => GetPropertyValue<List<LanguageFileModel>>();
        set => SetPropertyValue(value);
    }

    /// <summary>
    /// Active Label
    /// </summary>
    [DependencyProperty]
    public string SelectedLanguageLabel
    {
        // A string label rather than a model item, so it must match a label present in Languages
        // for the selection to show.
        get=>GetPropertyValue<string>();
        set=>SetPropertyValue(value);
    }

    /// <summary>
    /// Audio Out API
    /// </summary>
    [DependencyProperty]
    public List<AudioDeviceItem> AudioDevices
    {
        // Options for the output method selector; the chosen value lands in AudioValue.
        get=>GetPropertyValue<List<AudioDeviceItem>>();
        set=>SetPropertyValue(value);
    }

    /// <summary>
    /// Select Audio Value
    /// </summary>
    [DependencyProperty]
    public PlayDevice AudioValue
    {
        // Picks which of the four device lists and selections below is relevant.
        get => GetPropertyValue<PlayDevice>();
        set => SetPropertyValue(value);
    }

    /// <summary>
    /// WaveOut Devices
    /// </summary>
    [DependencyProperty]
    public List<WaveOutDevice> WaveOutDevices
    {
        // Each output method keeps its own device list and selection, so switching methods keeps
        // the other selections intact.
        get=>GetPropertyValue<List<WaveOutDevice>>();
        set=>SetPropertyValue(value);
    }

    /// <summary>
    /// DirectSoundOut Devices
    /// </summary>
    [DependencyProperty]
    public List<DirectSoundOutDevice> DirectSoundOutDevices
    {
        get => GetPropertyValue<List<DirectSoundOutDevice>>();
        set => SetPropertyValue(value);
    }

    /// <summary>
    /// WAPSIOut Devices
    /// </summary>
    [DependencyProperty]
    public List<WasapiOutDevice> WasapiOutDevices
    {
        get => GetPropertyValue<List<WasapiOutDevice>>();
        set => SetPropertyValue(value);
    }

    /// <summary>
    /// ASIOOut Devices
    /// </summary>
    [DependencyProperty]
    public List<AsioOutDevice> AsioOutDevices
    {
        get => GetPropertyValue<List<AsioOutDevice>>();
        set => SetPropertyValue(value);
    }

    /// <summary>
    /// WaveOut Expander
    /// </summary>
    [DependencyProperty]
    public bool IsWaveOutExpander
    {
        // Expander flags are plain booleans; the view model decides which section is open,
        // typically the one matching AudioValue.
        get=>GetPropertyValue<bool>();
        set => SetPropertyValue(value);
    }

    /// <summary>
    /// DirectSoundOut Expander
    /// </summary>
    [DependencyProperty]
    public bool IsDirectSoundOutExpander
    {
        get => GetPropertyValue<bool>();
        set => SetPropertyValue(value);
    }

    /// <summary>
    /// WasapiOut Expander
    /// </summary>
    [DependencyProperty]
    public bool IsWasapiOutExpander
    {
        get => GetPropertyValue<bool>();
        set => SetPropertyValue(value);
    }
    /// <summary>
    /// ASIOOut Expander
    /// </summary>
    [DependencyProperty]
    public bool IsAsioOutExpander
    {
        get => GetPropertyValue<bool>();
        set => SetPropertyValue(value);
    }

    /// <summary>
    /// Select WaveOut
    /// </summary>
    [DependencyProperty]
    public WaveOutDevice? SelectedWaveOut
    {
        // The nullable type states that no device may be chosen; code saving settings must handle
        // null.
        get=>GetPropertyValue<WaveOutDevice>();
        set=>SetPropertyValue(value);
    }

    /// <summary>
    /// Select DirectSoundOut Device
    /// </summary>
    [DependencyProperty]
    public DirectSoundOutDevice? SelectedDirectSoundOut
    {
        // Null when no DirectSound device is chosen.
        get=>GetPropertyValue<DirectSoundOutDevice>();
        set=>SetPropertyValue(value);
    }

    /// <summary>
    /// Select WasapiOut Device
    /// </summary>
    [DependencyProperty]
    public WasapiOutDevice? SelectedWasapiOut
    {
        // Null when no WASAPI device is chosen.
        get => GetPropertyValue<WasapiOutDevice>();
        set => SetPropertyValue(value);
    }

    /// <summary>
    /// Select ASIOOut Device
    /// </summary>
    [DependencyProperty]
    public AsioOutDevice? SelectedAsioOut
    {
        // Null when no ASIO device is chosen.
        get => GetPropertyValue<AsioOutDevice>();
        set => SetPropertyValue(value);
    }

    /// <summary>
    /// DirectSound Out Latency
    /// </summary>
    [DependencyProperty]
    public int DirectSoundOutLatency
    {
        // Kept as an int with no range check here; any limits belong to the view or to save logic.
        get=>GetPropertyValue<int>();
        set=>SetPropertyValue(value);
    }

    /// <summary>
    /// WasapiOut Latency
    /// </summary>
    [DependencyProperty]
    public int WasapiOutLatency
    {
        // No range check here either.
        get=>GetPropertyValue<int>();
        set=>SetPropertyValue(value);
    }

    /// <summary>
    /// Wasapi Out Exclucive
    /// </summary>
    [DependencyProperty]
    public bool IsWasapiOutExclucive
    {
        // Only meaningful when WASAPI output is the selected method.
        get =>GetPropertyValue<bool>();
        set=>SetPropertyValue(value);
    }

    /// <summary>
    /// Enablec  Relative Path
    /// </summary>
    [DependencyProperty]
    public bool IsEnableRelativePath
    {
        get => GetPropertyValue<bool>();
        set => SetPropertyValue( value );
    }

    /// <summary>
    /// Prevent Display Sleep
    /// </summary>
    [DependencyProperty]
    public bool IsPreventSleep
    {
        get=>GetPropertyValue<bool>();
        set=>SetPropertyValue(value);
    }

    /// <summary>
    /// Save Playlist
    /// </summary>
    [DependencyProperty]
    public bool IsSavePlaylist
    {
        get => GetPropertyValue<bool>();
        set => SetPropertyValue(value);
    }

    /// <summary>
    /// Load Playlist
    /// </summary>
    [DependencyProperty]
    public bool IsLoadPlaylist
    {
        get => GetPropertyValue<bool>();
        set => SetPropertyValue(value);
    }

    /// <summary>
    /// Enable PlayCount Write
    /// </summary>
    [DependencyProperty]
    public bool IsEnablePlayCount
    {
        get=>GetPropertyValue<bool>();
        set=>SetPropertyValue(value);
    }

    /// <summary>
    /// Theme Color Mode List
    /// </summary>
    [DependencyProperty]
    public List<KeyValuePair<Mode,string>> ColorList
    {
        // Pairs an enum value with its display text so the view can show text and bind the key.
        get=>GetPropertyValue<List<KeyValuePair<Mode, string>>>();
        set=>SetPropertyValue(value);
    }

    /// <summary>
    /// Theme Color Mode
    /// </summary>
    [DependencyProperty]
    public Mode ColorMode
    {
        // Must be one of the keys in ColorList for the combo box to show a selection.
        get=>GetPropertyValue<Mode>();
        set=>SetPropertyValue(value);
    }

    /// <summary>
    /// ApplicationTheme List
    /// </summary>
    [DependencyProperty]
    public List<KeyValuePair<AppTheme,string>> ThemeList
    {
        // Same key and display pairing as ColorList.
        get=>GetPropertyValue<List<KeyValuePair<AppTheme, string>>>();
        set=>SetPropertyValue(value);
    }

    /// <summary>
    /// Application Theme
    /// </summary>
    [DependencyProperty]
    public AppTheme ApplicationTheme
    {
        // Must be one of the keys in ThemeList to be shown as selected.
        get => GetPropertyValue<AppTheme>();
        set => SetPropertyValue( value );
    }
}
