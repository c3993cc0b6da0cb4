using RalneNex.Controller;
using SPlayer2.ViewModel;

namespace SPlayer2.Control
{
    /// <summary>
    /// タスクトレイのアイコンのコントローラー
    /// </summary>
    class TaskTrayIconController : AbstractController<TaskTrayIconViewModel>
    {
    }
}
