/*
 * Adds a settable command property to the partial about-window view model.
 */
using RalneNex.ViewModel;
using System.Windows.Input;

namespace SPlayer2.ViewModel
{
    partial class AboutWindowViewModel : AbstractViewModel
    {
        public ICommand GotoJalvaZaCommand { get; set; }
    }
}
