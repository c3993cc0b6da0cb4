using System.Windows.Input;
using SPlayer2.Model.RadioBrowser;
using RalneNex.Model.AttributeModel;
using RalneNex.ViewModel;
using System.Collections.Generic;

namespace SPlayer2.ViewModel;

/// <summary>
/// View model for the radio station browser dialog. The view reads IsOk after the dialog closes to
/// decide whether SelectedStation is used.
/// </summary>
class RadioBrowserViewModel : AbstractViewModel
{
    /// <summary>
    /// Page View LoadingCommand.
    /// </summary>
    public ICommand ContentRenderCommand { get; set; }

    /// <summary>
    /// Country SelectedChange Command.
    /// </summary>
    public ICommand CountrySelectedChangeCommand { get; set; }

    /// <summary>
    /// Search Command.
    /// </summary>
    public ICommand SearchCommand {  get; set; }

    /// <summary>
    /// OK Button Command.
    /// </summary>
    public ICommand OkCommand { get; set; }

    /// <summary>
    /// CANCEL Button Command.
    /// </summary>
    public ICommand CancelCommand {  get; set; }

    /// <summary>
    /// SelectedRow SelectionChange Command.
    /// </summary>
    public ICommand SelecetedChangeRowCommand { get; set; }

    /// <summary>
    /// Country List.
    /// </summary>
    [DependencyProperty]
    public List<CountryModel> Countries
    {
        // Stored through the base class property store, so assigning a new list raises change
        // notification, while adding to the existing list does not.
        get => GetPropertyValue<List<CountryModel>>();
        set => SetPropertyValue(value);
    }

    /// <summary>
    /// SelectedCountry Item.
    /// </summary>
    [DependencyProperty]
    public CountryModel SelectedCountryItem
    {
        // Null until the user picks a country; handlers on CountrySelectedChangeCommand must allow
        // for that.
        get =>GetPropertyValue<CountryModel>();
        set => SetPropertyValue(value);
    }

    /// <summary>
    /// Tag List.
    /// </summary>
    [DependencyProperty]
    public List<TagModel> Tags
    {
        // Same rule as Countries: replace the whole list to refresh the view.
        get => GetPropertyValue<List<TagModel>>();
        set => SetPropertyValue(value);
    }

    /// <summary>
    /// Radio List.
    /// </summary>
    [DependencyProperty]
    public List<StationModel> Stations
    {
        // Replacing this list is what refreshes the station grid after a search.
        get => GetPropertyValue<List<StationModel>>();
        set => SetPropertyValue(value);
    }

    /// <summary>
    /// SelectedRowModel;
    /// </summary>
    [DependencyProperty]
    public StationModel SelectedStation
    {
        // Null while no row is selected, so OK handling must check it before use.
        get=> GetPropertyValue<StationModel>();
        set=> SetPropertyValue(value);
    }

    /// <summary>
    /// OK or CANCEL 
    /// </summary>
    public bool IsOk { get; set; }
}
