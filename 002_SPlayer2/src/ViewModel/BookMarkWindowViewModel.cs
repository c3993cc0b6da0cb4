/*
 * View model exposing an observable collection of FavoriteModel items through the base-class value
 * store, plus an IsOk flag and command slots for rendering, drag-over, drop, moving items up and
 * down, removal, closing and selection.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using RalneNex.Model.AttributeModel;
using RalneNex.ViewModel;
using SPlayer2.Model;

namespace SPlayer2.ViewModel;

internal class BookMarkWindowViewModel : AbstractViewModel
{
    /// <summary>
    /// Replacing the whole collection goes through SetPropertyValue. Adding or removing items is
    /// reported by the ObservableCollection itself.
    /// </summary>
    [DependencyProperty]
    public ObservableCollection<FavoriteModel> Favorites
    {
        get => GetPropertyValue<ObservableCollection<FavoriteModel>>(nameof(Favorites));
        set => SetPropertyValue(value, nameof(Favorites));
    }

    public ICommand ContentRenderedCommand { get; set; }

    /// <summary>
    /// IsOk is a plain auto-property, so this class raises no change notification for it.
    /// </summary>
    public bool IsOk { get; set; }

    public ICommand DragOverCommand { get; set; }

    public ICommand DropCommand { get; set; }

    public ICommand PositionMoveUpCommand { get; set; }

    public ICommand PositionMoveDownCommand { get; set; }

    public ICommand RemoveCommand { get; set; }

    public ICommand CloseCommand { get; set; }

    public ICommand SelectedCommand { get; set; }

    public ICommand SelectionChangeCommand { get; set; }
}
