using RalneNex.Model.AttributeModel;
using RalneNex.ViewModel;
using System.Windows.Media;
using System.Collections.ObjectModel;
using SPlayer2.Model.PlayList;
using System.Windows.Input;

namespace SPlayer2.ViewModel;

/// <summary>
/// View model for the tag editor, which steps through PlayItems with Back and Next.
/// </summary>
internal class TagsWindowViewModel:AbstractViewModel
{
    /// <summary>
    /// Load Command
    /// </summary>
    public ICommand ContentRenderedCommand {  get; set; }

    /// <summary>
    /// Ok Button Command
    /// </summary>
    public ICommand OkCommand {  get; set; }

    /// <summary>
    /// Back Button Command
    /// </summary>
    public ICommand BackCommand {  get; set; }

    /// <summary>
    /// Next Button Command
    /// </summary>
    public ICommand NextCommand {  get; set; }

    /// <summary>
    /// Track Number
    /// </summary>
    [DependencyProperty]
    public string TrackNo
    {
        // Numbers are held as strings so the user can type freely; parsing and validation happen
        // elsewhere.
        get=>GetPropertyValue<string>();
        set=>SetPropertyValue(value);
    }

    /// <summary>
    /// All Track
    /// </summary>
    [DependencyProperty]
    public string TrackAll
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    /// <summary>
    /// Disk Number
    /// </summary>
    [DependencyProperty]
    public string DIskNo
    {
        // Stored as a string like TrackNo.
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    /// <summary>
    /// All Disk
    /// </summary>
    [DependencyProperty]
    public string DiskAll
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    /// <summary>
    /// Title
    /// </summary>
    [DependencyProperty]
    public string Title
    {
        get=>GetPropertyValue<string>();
        set=>SetPropertyValue(value);
    }

    /// <summary>
    /// Artist
    /// </summary>
    [DependencyProperty]
    public string Artist
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    /// <summary>
    /// Album
    /// </summary>
    [DependencyProperty]
    public string Album
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    /// <summary>
    /// AlbumArtist
    /// </summary>
    [DependencyProperty]
    public string AlubumArtist
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    /// <summary>
    /// Year
    /// </summary>
    [DependencyProperty]
    public string Year
    {
        // A string, so any parsing happens when tags are written.
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    /// <summary>
    /// Genre
    /// </summary>
    [DependencyProperty]
    public string Genre
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    /// <summary>
    /// Comment
    /// </summary>
    [DependencyProperty]
    public string Comment
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }

    /// <summary>
    /// Embedded Image
    /// </summary>
    [DependencyProperty]
    public ImageSource? Picture
    {
        // Null when the file has no embedded image.
        get => GetPropertyValue<ImageSource>();
        set => SetPropertyValue(value);
    }

    /// <summary>
    /// PlayItems
    /// </summary>
    [DependencyProperty]
    public ObservableCollection<AbstractItem> PlayItems
    {
        // An observable collection, so in-place adds and removes show up in the view, unlike List
        // properties.
        get => GetPropertyValue<ObservableCollection<AbstractItem>>();
        set => SetPropertyValue(value);
    }

    /// <summary>
    /// Selected Item
    /// </summary>
    [DependencyProperty]
    public PlayFileItem CurrentItem
    {
        // Typed as PlayFileItem while PlayItems holds AbstractItem, so only file entries can be
        // the current item.
        get=>GetPropertyValue<PlayFileItem>();
        set=>SetPropertyValue(value);
    }
}
