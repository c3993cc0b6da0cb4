// Stand-in for the Microsoft.Xaml.Behaviors (Microsoft.Xaml.Behaviors.Wpf) library, written for this
// project. It holds only the members the program calls: the action that runs a command.
using System.Windows;
using System.Windows.Input;

namespace Microsoft.Xaml.Behaviors;

/// <summary>
/// Executes <see cref="Command"/> when its trigger fires. The command parameter is
/// <see cref="CommandParameter"/> when that is non-null, else the event args when
/// <see cref="PassEventArgsToCommand"/> is true, else null.
/// </summary>
public class InvokeCommandAction : TriggerAction<DependencyObject>
{
    public static readonly DependencyProperty CommandProperty = DependencyProperty.Register(
        nameof(Command), typeof(ICommand), typeof(InvokeCommandAction), new FrameworkPropertyMetadata(null));

    public static readonly DependencyProperty CommandParameterProperty = DependencyProperty.Register(
        nameof(CommandParameter), typeof(object), typeof(InvokeCommandAction), new FrameworkPropertyMetadata(null));

    public static readonly DependencyProperty PassEventArgsToCommandProperty = DependencyProperty.Register(
        nameof(PassEventArgsToCommand), typeof(bool), typeof(InvokeCommandAction), new FrameworkPropertyMetadata(false));

    public ICommand? Command
    {
        get => (ICommand?)GetValue(CommandProperty);
        set => SetValue(CommandProperty, value);
    }

    public object? CommandParameter
    {
        get => GetValue(CommandParameterProperty);
        set => SetValue(CommandParameterProperty, value);
    }

    public bool PassEventArgsToCommand
    {
        get => (bool)GetValue(PassEventArgsToCommandProperty);
        set => SetValue(PassEventArgsToCommandProperty, value);
    }

    protected override void Invoke(object? parameter)
    {
        ICommand? command = Command;
        if (AssociatedObject is null || command is null)
        {
            return;
        }
        object? argument = CommandParameter ?? (PassEventArgsToCommand ? parameter : null);
        if (command.CanExecute(argument))
        {
            command.Execute(argument);
        }
    }
}
