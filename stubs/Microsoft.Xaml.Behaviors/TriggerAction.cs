// Stand-in for the Microsoft.Xaml.Behaviors (Microsoft.Xaml.Behaviors.Wpf) library, written for this
// project. It holds only the members the program calls: the action base classes.
using System.Windows;

namespace Microsoft.Xaml.Behaviors;

/// <summary>
/// Something a trigger does. A Freezable, so that bindings on it resolve through its inheritance
/// context (the action collection, its trigger and the trigger's element).
/// </summary>
public abstract class TriggerAction : Freezable
{
    private protected TriggerAction() { }

    private protected DependencyObject? Host { get; private set; }

    internal virtual void Attach(DependencyObject host)
    {
        Host = host;
    }

    internal void Detach()
    {
        Host = null;
    }

    internal void CallInvoke(object? parameter)
    {
        if (Host is not null)
        {
            Invoke(parameter);
        }
    }

    /// <summary>Runs the action; the parameter is the args of the event that fired the trigger.</summary>
    protected abstract void Invoke(object? parameter);

    protected override Freezable CreateInstanceCore() => (Freezable)Activator.CreateInstance(GetType())!;
}

/// <summary>An action that works on an element of type <typeparamref name="T"/>.</summary>
public abstract class TriggerAction<T> : TriggerAction where T : DependencyObject
{
    protected TriggerAction() { }

    /// <summary>The element the action's trigger is attached to, or null while detached.</summary>
    protected T? AssociatedObject => (T?)Host;

    internal override void Attach(DependencyObject host)
    {
        if (host is not T)
        {
            throw new InvalidOperationException(
                $"{GetType().Name} can only be attached to a {typeof(T).Name}, not to a {host.GetType().Name}.");
        }
        base.Attach(host);
    }
}
