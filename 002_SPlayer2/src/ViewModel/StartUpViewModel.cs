/*
 * Holds one settable command, assigned from outside, and no other state beyond what
 * AbstractViewModel supplies.
 */
using RalneNex.Model.AttributeModel;
using RalneNex.ViewModel;
using System.Windows.Input;

namespace SPlayer2.ViewModel;

internal class StartUpViewModel:AbstractViewModel
{
    /// <summary>
    /// FinshWork
    /// </summary>
    public ICommand ContentRenderedCommand {  get; set; }
}
