/*
 * Holds the bindable state and the command slots of the main player window as a view model derived
 * from AbstractViewModel. No property marked with the DependencyProperty attribute keeps a field
 * of its own. Each getter and setter passes through the base-class GetPropertyValue and
 * SetPropertyValue helpers, keyed by the property's own name through nameof. The command
 * properties are nullable and publicly settable, and the class assigns none of them, so each stays
 * null until some other code sets it. The size-limit constants feed the attribute arguments of the
 * window-bound properties, and the nested PlayListMode enum is the type of the PlayMode property.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using RalneNex.Model.AttributeModel;
using RalneNex.ViewModel;
using SPlayer2.Model.AudioCD;
using static SPlayer2.Model.Define;
using SPlayer2.Model.History;
using SPlayer2.Model.PlayList;
using SPlayer2.Model.Player;

namespace SPlayer2.ViewModel;

/// <summary>
/// Derives from AbstractViewModel, whose GetPropertyValue and SetPropertyValue helpers back every
/// property in the DependencyProperties region; this class adds no fields, constructor or methods
/// of its own.
/// </summary>
internal class MainWindowViewModel : AbstractViewModel
{
    #region Internal Constants

    /// <summary>
    /// Declared const so it can be passed to the DependencyProperty attribute of WindowMinHeight,
    /// since C# only accepts compile-time constants as attribute arguments.
    /// </summary>
    internal const double STANDARD_MODE_MIN_HEIGHT = 560;
    /// <summary>
    /// Double.PositiveInfinity as a maximum leaves the height unbounded, the same value WPF uses
    /// for an unset MaxHeight; it goes to the attribute of WindowMaxHeight.
    /// </summary>
    internal const double STANDARD_MODE_MAX_HEIGHT = Double.PositiveInfinity;

    /// <summary>
    /// Lower width bound, given to the attribute of WindowMinWidth in the same way the height bound
    /// is given to WindowMinHeight.
    /// </summary>
    internal const double STANDARD_MODE_MIN_WIDTH = 500;
    /// <summary>
    /// Unbounded width maximum for WindowMaxWidth; combined with the 500 minimum, any width from
    /// 500 upward fits the limits.
    /// </summary>
    internal const double STANDARD_MODE_MAX_WIDTH = Double.PositiveInfinity;

    #endregion Internal Constants

    #region Commands

    /// <summary>
    /// Every command is an auto-property that starts null, and a null ICommand gives a bound
    /// control nothing to invoke. The public setters let code outside the class assign them, and
    /// nothing here does.
    /// </summary>
    public ICommand? InitializeCommand { get; set; }

    public ICommand? ContentRenderCommand { get; set; }

    public ICommand? ExitCommand { get; set; }

    public ICommand? LoadedCommand { get; set; }

    public ICommand? WindowClosingCommand { get; set; }

    public ICommand? FileOpenCommand { get; set; }

    public ICommand? EjectCommand { get; set; }

    /// <summary>
    /// The capture commands come in get and lost pairs for the slider and for the volume control,
    /// and they sit beside the IsSliderGetCapture and IsVolumeGetCapture flags that share their
    /// names.
    /// </summary>
    public ICommand? SliderGetCaptureCommand { get; set; }

    public ICommand? SliderLostCaptureCommand { get; set; }

    public ICommand? VolumeGetCaptureCommand { get; set; }

    public ICommand? VolumeLostCaptureCommand { get; set; }

    /// <summary>
    /// These are separate slots from the capture pairs, so a value change and a capture change
    /// reach different commands.
    /// </summary>
    public ICommand? SliderValueChangedCommand { get; set; }

    public ICommand? VolumeValueChangedCommand { get; set; }

    public ICommand? PlayListSelectedChangedCommand { get; set; }

    public ICommand? PlayCommand { get; set; }

    public ICommand? PauseCommand { get; set; }

    public ICommand? NextCommand { get; set; }

    public ICommand? PreviousCommand { get; set; }

    public ICommand? StopCommand { get; set; }

    public ICommand? PauseEffectCommand { get; set; }

    public ICommand? JumpEffectCommand { get; set; }

    public ICommand? VolumeEffectCommand { get; set; }

    public ICommand? MuteChangeCommand { get; set; }

    public ICommand? BalanceEffectCommand { get; set; }

    public ICommand? EqualizerEffectCommand { get; set; }

    public ICommand? EditItemInfoCommand { get; set; }

    public ICommand? CdDriveSelectCommand { get; set; }

    public ICommand? SaveStpxCommand { get; set; }

    public ICommand? SaveM3u8Command { get; set; }

    public ICommand? PlayListClearCommand { get; set; }

    public ICommand? RemoveItemCommand { get; set; }

    public ICommand? MoveUpCommand { get; set; }

    public ICommand? MoveDownCommand { get; set; }

    public ICommand? SettingCommand { get; set; }

    public ICommand? OnlineHelpCommand { get; set; }

    public ICommand? AboutCommand { get; set; }

    /// <summary>
    /// PlayListDragOver and PlayListDrop lack the Command suffix that the other members carry, so
    /// bindings must use these exact names.
    /// </summary>
    public ICommand? PlayListDragOver { get; set; }

    public ICommand? PlayListDrop { get; set; }

    public ICommand? TitleFontSizeChangedCommand { get; set; }

    public ICommand? WindowResizeCommand { get; set; }

    public ICommand? MainEqualizerCommand { get; set; }

    public ICommand? RepeatTrackCommand { get; set; }

    public ICommand? ShuffleTrackCommand { get; set; }

    public ICommand? RadioBrowserCommand { get; set; }

    public ICommand? MusicTagViewCommand { get; set; }

    /// <summary>
    /// A third drag-and-drop slot, distinct from PlayListDragOver and PlayListDrop, which can hold
    /// a different command from either.
    /// </summary>
    public ICommand? PlayListDragDropCommand { get; set; }

    public ICommand? VolumeChangeCommand { get; set; }

    public ICommand? PlayListSizeChangeCommand { get; set; }

    public ICommand? ChangeCompactModeCommand { get; set; }

    /// <summary>
    /// The four search slots (click, execute, next and previous) are independent properties, and
    /// each one must be assigned on its own.
    /// </summary>
    public ICommand? SearchClickCommand { get; set; }

    public ICommand? SearchExecuteCommand { get; set; }

    public ICommand? SearchNextCommand { get; set; }

    public ICommand? SearchPreviousCommand { get; set; }

    /// <summary>
    /// HistorySelectedCommand and HistorySelected2Command are distinct properties that can hold
    /// different commands.
    /// </summary>
    public ICommand? HistorySelectedCommand { get; set; }

    public ICommand? HistorySelected2Command { get; set; }

    public ICommand? HistoryClearCommand { get; set; }

    public ICommand? LoadingRowCommand { get; set; }

    public ICommand? PlayCountManageCommand { get; set; }

    public ICommand? FavoriteAddCommand { get; set; }

    public ICommand? BookMarkCommand { get; set; }

    #endregion Commands

    #region DependencyProperties

    /// <summary>
    /// The getter and setter route through the base helpers with nameof(IsAllowDrop), so renaming
    /// the property renames its storage key along with it. Every property below repeats this
    /// pattern.
    /// </summary>
    [DependencyProperty]
    public bool IsAllowDrop
    {
        get => GetPropertyValue<bool>(nameof(IsAllowDrop));
        set => SetPropertyValue(value, nameof(IsAllowDrop));
    }

    /// <summary>
    /// Typed as ICollectionView rather than as a list, so a view that carries sorting, filtering
    /// and a current position can be exposed; null means no view has been set.
    /// </summary>
    [DependencyProperty]
    public ICollectionView? PlayItems
    {
        get => GetPropertyValue<ICollectionView?>(nameof(PlayItems));
        set => SetPropertyValue(value, nameof(PlayItems));
    }

    /// <summary>
    /// Holds an AbstractItem, so an item of any derived type can be stored; the value may be null.
    /// </summary>
    [DependencyProperty]
    public AbstractItem? SelectedItem
    {
        get => GetPropertyValue<AbstractItem?>(nameof(SelectedItem));
        set => SetPropertyValue(value, nameof(SelectedItem));
    }

    /// <summary>
    /// CdDrives holds the drives as a List and SelectedCdDrive holds one CdDriveModel. Replacing
    /// the whole List goes through SetPropertyValue, while adding to the existing List calls no
    /// setter at all.
    /// </summary>
    [DependencyProperty]
    public List<CdDriveModel>? CdDrives
    {
        get => GetPropertyValue<List<CdDriveModel>?>(nameof(CdDrives));
        set => SetPropertyValue(value, nameof(CdDrives));
    }

    [DependencyProperty]
    public CdDriveModel? SelectedCdDrive
    {
        get => GetPropertyValue<CdDriveModel?>(nameof(SelectedCdDrive));
        set => SetPropertyValue(value, nameof(SelectedCdDrive));
    }

    /// <summary>
    /// AudioLength, TickFrequency and CurrentTick are plain doubles, and no unit or range is
    /// enforced here, so any clamping has to happen in the code that sets them.
    /// </summary>
    [DependencyProperty]
    public double AudioLength
    {
        get => GetPropertyValue<double>(nameof(AudioLength));
        set => SetPropertyValue(value, nameof(AudioLength));
    }

    [DependencyProperty]
    public double TickFrequency
    {
        get => GetPropertyValue<double>(nameof(TickFrequency));
        set => SetPropertyValue(value, nameof(TickFrequency));
    }

    [DependencyProperty]
    public double CurrentTick
    {
        get => GetPropertyValue<double>(nameof(CurrentTick));
        set => SetPropertyValue(value, nameof(CurrentTick));
    }

    /// <summary>
    /// VolumeValue and IsMute are stored independently, so setting IsMute leaves VolumeValue
    /// unchanged unless the caller changes both.
    /// </summary>
    [DependencyProperty]
    public double VolumeValue
    {
        get => GetPropertyValue<double>(nameof(VolumeValue));
        set => SetPropertyValue(value, nameof(VolumeValue));
    }

    [DependencyProperty]
    public bool IsMute
    {
        get => GetPropertyValue<bool>(nameof(IsMute));
        set => SetPropertyValue(value, nameof(IsMute));
    }

    /// <summary>
    /// The two level values are kept as separate doubles rather than an array, so each one is read
    /// and written through its own name.
    /// </summary>
    [DependencyProperty]
    public double LevelMeter1
    {
        get => GetPropertyValue<double>(nameof(LevelMeter1));
        set => SetPropertyValue(value, nameof(LevelMeter1));
    }

    [DependencyProperty]
    public double LevelMeter2
    {
        get => GetPropertyValue<double>(nameof(LevelMeter2));
        set => SetPropertyValue(value, nameof(LevelMeter2));
    }

    /// <summary>
    /// The capture flags are only stored here; nothing in this class reads them.
    /// </summary>
    [DependencyProperty]
    public bool IsSliderGetCapture
    {
        get => GetPropertyValue<bool>(nameof(IsSliderGetCapture));
        set => SetPropertyValue(value, nameof(IsSliderGetCapture));
    }

    [DependencyProperty]
    public bool IsVolumeGetCapture
    {
        get => GetPropertyValue<bool>(nameof(IsVolumeGetCapture));
        set => SetPropertyValue(value, nameof(IsVolumeGetCapture));
    }

    /// <summary>
    /// The track number and length are kept as strings, so any formatting is done before they are
    /// set, and a null value is allowed.
    /// </summary>
    [DependencyProperty]
    public string? PlayingTrackNo
    {
        get => GetPropertyValue<string?>(nameof(PlayingTrackNo));
        set => SetPropertyValue(value, nameof(PlayingTrackNo));
    }

    [DependencyProperty]
    public string? PlayingAudioLength
    {
        get => GetPropertyValue<string?>(nameof(PlayingAudioLength));
        set => SetPropertyValue(value, nameof(PlayingAudioLength));
    }

    [DependencyProperty]
    public string? PlayingTitle
    {
        get => GetPropertyValue<string?>(nameof(PlayingTitle));
        set => SetPropertyValue(value, nameof(PlayingTitle));
    }

    [DependencyProperty]
    public string? PlayingAlbum
    {
        get => GetPropertyValue<string?>(nameof(PlayingAlbum));
        set => SetPropertyValue(value, nameof(PlayingAlbum));
    }

    /// <summary>
    /// A single double with no range check in this class.
    /// </summary>
    [DependencyProperty]
    public double TaskbarIndicator
    {
        get => GetPropertyValue<double>(nameof(TaskbarIndicator));
        set => SetPropertyValue(value, nameof(TaskbarIndicator));
    }

    /// <summary>
    /// Typed by the PlayState type nested in AudioPlayer, so it takes that type's members instead
    /// of defining its own.
    /// </summary>
    [DependencyProperty]
    public AudioPlayer.PlayState PlayState
    {
        get => GetPropertyValue<AudioPlayer.PlayState>(nameof(PlayState));
        set => SetPropertyValue(value, nameof(PlayState));
    }

    /// <summary>
    /// Three independent enable flags; nothing in this class ties them to PlayState, so setting
    /// PlayState leaves them as they were.
    /// </summary>
    [DependencyProperty]
    public bool IsEnabledPauseButton
    {
        get => GetPropertyValue<bool>(nameof(IsEnabledPauseButton));
        set => SetPropertyValue(value, nameof(IsEnabledPauseButton));
    }

    [DependencyProperty]
    public bool IsEnabledPreviousButton
    {
        get => GetPropertyValue<bool>(nameof(IsEnabledPreviousButton));
        set => SetPropertyValue(value, nameof(IsEnabledPreviousButton));
    }

    [DependencyProperty]
    public bool IsEnabledNextButton
    {
        get => GetPropertyValue<bool>(nameof(IsEnabledNextButton));
        set => SetPropertyValue(value, nameof(IsEnabledNextButton));
    }

    /// <summary>
    /// Being nullable lets null stand apart from CD_Audio. A plain PlayListMode would start at
    /// default(PlayListMode), which reads as CD_Audio because that member is 0, while null can mark
    /// that no mode has been chosen.
    /// </summary>
    [DependencyProperty]
    public PlayListMode? PlayMode
    {
        get => GetPropertyValue<PlayListMode?>(nameof(PlayMode));
        set => SetPropertyValue(value, nameof(PlayMode));
    }

    /// <summary>
    /// ウィンドウ高さ
    /// </summary>
    [DependencyProperty]
    public double WindowHeight
    {
        // The height is stored apart from WindowMinHeight and WindowMaxHeight, so a height outside
        // those limits is not corrected here.
        get => GetPropertyValue<double>(nameof(WindowHeight));
        set => SetPropertyValue(value, nameof(WindowHeight));
    }

    /// <summary>
    /// ウィンドウ高さ 下限
    /// </summary>
    [DependencyProperty(STANDARD_MODE_MIN_HEIGHT)]
    public double WindowMinHeight
    {
        get => GetPropertyValue<double>(nameof(WindowMinHeight));
        set => SetPropertyValue(value, nameof(WindowMinHeight));
    }

    /// <summary>
    /// ウィンドウ高さ 上限
    /// </summary>
    [DependencyProperty(STANDARD_MODE_MAX_HEIGHT)]
    public double WindowMaxHeight
    {
        get => GetPropertyValue<double>(nameof(WindowMaxHeight));
        set => SetPropertyValue(value, nameof(WindowMaxHeight));
    }

    /// <summary>
    /// ウィンドウ幅
    /// </summary>
    [DependencyProperty]
    public double WindowWidth
    {
        get => GetPropertyValue<double>(nameof(WindowWidth));
        set => SetPropertyValue(value, nameof(WindowWidth));
    }

    /// <summary>
    /// ウィンドウ幅 下限
    /// </summary>
    [DependencyProperty(STANDARD_MODE_MIN_WIDTH)]
    public double WindowMinWidth
    {
        get => GetPropertyValue<double>(nameof(WindowMinWidth));
        set => SetPropertyValue(value, nameof(WindowMinWidth));
    }

    /// <summary>
    /// ウィンドウ幅 上限
    /// </summary>
    [DependencyProperty(STANDARD_MODE_MAX_WIDTH)]
    public double WindowMaxWidth
    {
        get => GetPropertyValue<double>(nameof(WindowMaxWidth));
        set => SetPropertyValue(value, nameof(WindowMaxWidth));
    }

    /// <summary>
    /// Uses the WPF ResizeMode and WindowState enums directly rather than values of the program's
    /// own.
    /// </summary>
    [DependencyProperty]
    public ResizeMode WindowResize
    {
        get => GetPropertyValue<ResizeMode>(nameof(WindowResize));
        set => SetPropertyValue(value, nameof(WindowResize));
    }

    [DependencyProperty]
    public WindowState WindowState
    {
        get => GetPropertyValue<WindowState>(nameof(WindowState));
        set => SetPropertyValue(value, nameof(WindowState));
    }

    /// <summary>
    /// The argument is written as 24.0, a double literal, so it matches the property's double type
    /// instead of passing an int.
    /// </summary>
    [DependencyProperty(24.0)]
    public double TitleFontSize
    {
        get => GetPropertyValue<double>(nameof(TitleFontSize));
        set => SetPropertyValue(value, nameof(TitleFontSize));
    }

    /// <summary>
    /// Five brushes held as SolidColorBrush, so each one is a single solid colour rather than a
    /// gradient or image fill.
    /// </summary>
    [DependencyProperty]
    public SolidColorBrush ColorLight
    {
        get => GetPropertyValue<SolidColorBrush>(nameof(ColorLight));
        set => SetPropertyValue(value, nameof(ColorLight));
    }

    [DependencyProperty]
    public SolidColorBrush ColorNormal
    {
        get => GetPropertyValue<SolidColorBrush>(nameof(ColorNormal));
        set => SetPropertyValue(value, nameof(ColorNormal));
    }

    [DependencyProperty]
    public SolidColorBrush ColorDark
    {
        get => GetPropertyValue<SolidColorBrush>(nameof(ColorDark));
        set => SetPropertyValue(value, nameof(ColorDark));
    }

    [DependencyProperty]
    public SolidColorBrush ColorTextLight
    {
        get => GetPropertyValue<SolidColorBrush>(nameof(ColorTextLight));
        set => SetPropertyValue(value, nameof(ColorTextLight));
    }

    [DependencyProperty]
    public SolidColorBrush ColorTextDark
    {
        get => GetPropertyValue<SolidColorBrush>(nameof(ColorTextDark));
        set => SetPropertyValue(value, nameof(ColorTextDark));
    }

    /// <summary>
    /// An ImageSource, which may be null when no picture has been set.
    /// </summary>
    [DependencyProperty]
    public ImageSource? SelectItemPicture
    {
        get => GetPropertyValue<ImageSource?>(nameof(SelectItemPicture));
        set => SetPropertyValue(value, nameof(SelectItemPicture));
    }

    /// <summary>
    /// BufferingText, BufferingMeter and BufferingAreaVisivility are separate values. The
    /// visibility is a WPF Visibility, so Collapsed and Hidden are both possible besides Visible.
    /// </summary>
    [DependencyProperty]
    public string? BufferingText
    {
        get => GetPropertyValue<string?>(nameof(BufferingText));
        set => SetPropertyValue(value, nameof(BufferingText));
    }

    [DependencyProperty]
    public double BufferingMeter
    {
        get => GetPropertyValue<double>(nameof(BufferingMeter));
        set => SetPropertyValue(value, nameof(BufferingMeter));
    }

    [DependencyProperty]
    public Visibility BufferingAreaVisivility
    {
        get => GetPropertyValue<Visibility>(nameof(BufferingAreaVisivility));
        set => SetPropertyValue(value, nameof(BufferingAreaVisivility));
    }

    /// <summary>
    /// Repeat and shuffle are two independent bools, so both can be true at once; this class does
    /// not decide which one takes precedence.
    /// </summary>
    [DependencyProperty]
    public bool IsRepeatTrack
    {
        get => GetPropertyValue<bool>(nameof(IsRepeatTrack));
        set => SetPropertyValue(value, nameof(IsRepeatTrack));
    }

    [DependencyProperty]
    public bool IsShuffleTrack
    {
        get => GetPropertyValue<bool>(nameof(IsShuffleTrack));
        set => SetPropertyValue(value, nameof(IsShuffleTrack));
    }

    [DependencyProperty]
    public string? PlayDeviceInfo
    {
        get => GetPropertyValue<string?>(nameof(PlayDeviceInfo));
        set => SetPropertyValue(value, nameof(PlayDeviceInfo));
    }

    /// <summary>
    /// A nullable bool gives three states (true, false and null), so readers must handle null as
    /// well as the two plain values.
    /// </summary>
    [DependencyProperty]
    public bool? IsCompactMode
    {
        get => GetPropertyValue<bool?>(nameof(IsCompactMode));
        set => SetPropertyValue(value, nameof(IsCompactMode));
    }

    [DependencyProperty]
    public bool IsSearchMode
    {
        get => GetPropertyValue<bool>(nameof(IsSearchMode));
        set => SetPropertyValue(value, nameof(IsSearchMode));
    }

    /// <summary>
    /// Each pair couples a string with a SearchTarget, and SelectedSearchTarget stores a
    /// SearchTarget directly. Adding to the existing List calls no setter, so a change only goes
    /// through SetPropertyValue when a new List is assigned.
    /// </summary>
    [DependencyProperty]
    public List<KeyValuePair<string, SearchTarget>> SearchTargets
    {
        get => GetPropertyValue<List<KeyValuePair<string, SearchTarget>>>(nameof(SearchTargets));
        set => SetPropertyValue(value, nameof(SearchTargets));
    }

    [DependencyProperty]
    public SearchTarget SelectedSearchTarget
    {
        get => GetPropertyValue<SearchTarget>(nameof(SelectedSearchTarget));
        set => SetPropertyValue(value, nameof(SelectedSearchTarget));
    }

    /// <summary>
    /// May be null as well as empty, so code that reads it has to allow for both.
    /// </summary>
    [DependencyProperty]
    public string? SearchKeyword
    {
        get => GetPropertyValue<string?>(nameof(SearchKeyword));
        set => SetPropertyValue(value, nameof(SearchKeyword));
    }

    /// <summary>
    /// History0 through History9 are ten fixed slots rather than a collection. Holding more entries
    /// means adding properties, and any slot may be null.
    /// </summary>
    [DependencyProperty]
    public HistoryModel? History0
    {
        get => GetPropertyValue<HistoryModel>(nameof(History0));
        set => SetPropertyValue(value, nameof(History0));
    }

    [DependencyProperty]
    public HistoryModel? History1
    {
        get => GetPropertyValue<HistoryModel>(nameof(History1));
        set => SetPropertyValue(value, nameof(History1));
    }

    [DependencyProperty]
    public HistoryModel? History2
    {
        get => GetPropertyValue<HistoryModel>(nameof(History2));
        set => SetPropertyValue(value, nameof(History2));
    }

    [DependencyProperty]
    public HistoryModel? History3
    {
        get => GetPropertyValue<HistoryModel>(nameof(History3));
        set => SetPropertyValue(value, nameof(History3));
    }

    [DependencyProperty]
    public HistoryModel? History4
    {
        get => GetPropertyValue<HistoryModel>(nameof(History4));
        set => SetPropertyValue(value, nameof(History4));
    }

    [DependencyProperty]
    public HistoryModel? History5
    {
        get => GetPropertyValue<HistoryModel>(nameof(History5));
        set => SetPropertyValue(value, nameof(History5));
    }

    [DependencyProperty]
    public HistoryModel? History6
    {
        get => GetPropertyValue<HistoryModel>(nameof(History6));
        set => SetPropertyValue(value, nameof(History6));
    }

    [DependencyProperty]
    public HistoryModel? History7
    {
        get => GetPropertyValue<HistoryModel>(nameof(History7));
        set => SetPropertyValue(value, nameof(History7));
    }

    [DependencyProperty]
    public HistoryModel? History8
    {
        get => GetPropertyValue<HistoryModel>(nameof(History8));
        set => SetPropertyValue(value, nameof(History8));
    }

    [DependencyProperty]
    public HistoryModel? History9
    {
        get => GetPropertyValue<HistoryModel>(nameof(History9));
        set => SetPropertyValue(value, nameof(History9));
    }

    /// <summary>
    /// Visibility.Visible is passed to the attribute, unlike most properties here, which take no
    /// argument.
    /// </summary>
    [DependencyProperty(Visibility.Visible)]
    public Visibility PlayCountVisibility
    {
        get => GetPropertyValue<Visibility>(nameof(PlayCountVisibility));
        set => SetPropertyValue(value, nameof(PlayCountVisibility));
    }

    /// <summary>
    /// There are five nullable DataGridLength values, one for each named column, and null stays
    /// distinct from any DataGridLength such as Auto or a star width.
    /// </summary>
    [DependencyProperty]
    public DataGridLength? DataGridNoWidth
    {
        get => GetPropertyValue<DataGridLength?>(nameof(DataGridNoWidth));
        set => SetPropertyValue(value, nameof(DataGridNoWidth));
    }

    [DependencyProperty]
    public DataGridLength? DataGridArtistWidth
    {
        get => GetPropertyValue<DataGridLength?>(nameof(DataGridArtistWidth));
        set => SetPropertyValue(value, nameof(DataGridArtistWidth));
    }

    [DependencyProperty]
    public DataGridLength? DataGridTitleWidth
    {
        get => GetPropertyValue<DataGridLength?>(nameof(DataGridTitleWidth));
        set => SetPropertyValue(value, nameof(DataGridTitleWidth));
    }

    [DependencyProperty]
    public DataGridLength? DataGridPlayTimeWidth
    {
        get => GetPropertyValue<DataGridLength?>(nameof(DataGridPlayTimeWidth));
        set => SetPropertyValue(value, nameof(DataGridPlayTimeWidth));
    }

    [DependencyProperty]
    public DataGridLength? DataGridPlayCountWidth
    {
        get => GetPropertyValue<DataGridLength?>(nameof(DataGridPlayCountWidth));
        set => SetPropertyValue(value, nameof(DataGridPlayCountWidth));
    }

    /// <summary>
    /// A single flag stored like the others; nothing in this class sets or reads it.
    /// </summary>
    [DependencyProperty]
    public bool FavoriteEntried
    {
        get => GetPropertyValue<bool>(nameof(FavoriteEntried));
        set => SetPropertyValue(value, nameof(FavoriteEntried));
    }

    #endregion DependencyProperties

    /// <summary>
    /// The values are explicit, so reordering the members keeps each number: CD_Audio is 0,
    /// MUSIC_FILE is 10 and MP3_STTREAMING is 11, and casting 10 to PlayListMode gives MUSIC_FILE.
    /// Because CD_Audio is 0, it is also default(PlayListMode).
    /// </summary>
    public enum PlayListMode
    {
        /// <summary>オーディオCDを再生するプレイリストモードです。</summary>
        CD_Audio = 0,

        /// <summary>音楽ファイルを再生するプレイリストモードです。</summary>
        MUSIC_FILE = 10,

        /// <summary>MP3ストリーミングを再生するプレイリストモードです。</summary>
        MP3_STTREAMING = 11,
    }
}
