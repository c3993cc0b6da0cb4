/*
 * Declares no members, so all it offers comes from AbstractViewModel.
 */
using RalneNex.ViewModel;

namespace SPlayer2.ViewModel;

class TaskTrayIconViewModel : AbstractViewModel
{
}
