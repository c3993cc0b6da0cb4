/*
 * Turns controller methods found by AbstractViewModel into WPF commands. It invokes them by
 * reflection and passes the command parameter only when the method takes one.
 */
using System.Reflection;
using System.Windows.Input;

namespace RalneNex.ViewModel;

/// <summary>
/// コントローラのメソッド(引数なし、または引数 1 つ。void または Task)を実行するコマンド
/// 実行可否は「メソッド名 + CanExecute」のメソッドがあればそれに従います。
/// </summary>
public class ControllerCommand(object controller, MethodInfo execute, MethodInfo? canExecute) : ICommand
{
    public event EventHandler? CanExecuteChanged
    {
        add => CommandManager.RequerySuggested += value;
        remove => CommandManager.RequerySuggested -= value;
    }

    public bool CanExecute(object? parameter)
    {
        // A CanExecute method must return bool. Without one, the command is always enabled.
        return canExecute == null || (bool)Invoke(canExecute, parameter)!;
    }

    public async void Execute(object? parameter)
    {
        // Task results are awaited, so their exceptions surface on the dispatcher instead of being
        // lost.
        if (Invoke(execute, parameter) is Task task)
        {
            await task;
        }
    }

    object? Invoke(MethodInfo method, object? parameter)
    {
        var target = method.IsStatic ? null : controller;
        try
        {
            return method.GetParameters().Length == 0 ? method.Invoke(target, null) : method.Invoke(target, [parameter]);
        }
        catch (TargetInvocationException ex) when (ex.InnerException != null)
        {
            // Rethrows the controller's own exception with its original stack trace instead of the
            // reflection wrapper.
            System.Runtime.ExceptionServices.ExceptionDispatchInfo.Throw(ex.InnerException);
            throw;
        }
    }
}
