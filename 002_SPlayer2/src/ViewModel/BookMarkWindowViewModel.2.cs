using RalneNex;
using RalneNex.Model.AttributeModel;
using RalneNex.ViewModel;
using SPlayer2.Model;
using SPlayer2.View;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace SPlayer2.ViewModel
{
    class BookMarkWindowViewModel : AbstractViewModel
    {
        /// <summary>
        /// ウィンドウ表示後に一度だけ呼び出される。コマンド用
        /// </summary>
        public ICommand ContentRenderedCommand { get; set; }

        /// <summary>
        /// Command properties have public setters and stay null until something assigns them.
        /// </summary>
        public ICommand DragOverCommand { get; set; }
        public ICommand DropCommand { get; set; }
        public ICommand PositionMoveUpCommand { get; set; }
        public ICommand PositionMoveDownCommand { get; set; }
        public ICommand RemoveCommand { get; set; }
        public ICommand CloseCommand { get; set; }
        public ICommand SelectedCommand { get; set; }
        public ICommand SelectionChangeCommand { get; set; }

        /// <summary>
        /// A plain auto-property that does not go through SetPropertyValue.
        /// </summary>
        public bool IsOk { get; set; }

        /// <summary>
        /// Items added to or removed from the collection notify on their own, so no new instance is
        /// needed.
        /// </summary>
        [DependencyProperty]
        public ObservableCollection<FavoriteModel> Favorites { get { return GetPropertyValue<ObservableCollection<FavoriteModel>>(); } set { SetPropertyValue(value); } }

    }
}
