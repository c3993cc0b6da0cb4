// Stand-in for the Microsoft.Xaml.Behaviors (Microsoft.Xaml.Behaviors.Wpf) library, written for this
// project. It holds only the members the program calls: the trigger base class with its actions.
using System.Windows;
using System.Windows.Markup;

namespace Microsoft.Xaml.Behaviors;

/// <summary>
/// A trigger attached to an element; when it fires it invokes its actions. A Freezable, so that
/// bindings on it resolve through its inheritance context (the trigger collection and its element).
/// </summary>
[ContentProperty("Actions")]
public abstract class TriggerBase : Freezable
{
    // A local value set in the constructor makes the trigger the inheritance context of the
    // action collection.
    private static readonly DependencyPropertyKey ActionsPropertyKey = DependencyProperty.RegisterReadOnly(
        "Actions", typeof(TriggerActionCollection), typeof(TriggerBase), new FrameworkPropertyMetadata(null));

    private protected TriggerBase()
    {
        SetValue(ActionsPropertyKey, new TriggerActionCollection());
    }

    /// <summary>The actions invoked when the trigger fires.</summary>
    public TriggerActionCollection Actions => (TriggerActionCollection)GetValue(ActionsPropertyKey.DependencyProperty);

    /// <summary>The element the trigger is attached to, or null.</summary>
    private protected DependencyObject? Host { get; private set; }

    internal void Attach(DependencyObject host)
    {
        if (ReferenceEquals(Host, host))
        {
            return;
        }
        if (Host is not null)
        {
            Detach();
        }
        Host = host;
        Actions.Attach(host);
        OnAttachedCore();
    }

    internal void Detach()
    {
        if (Host is null)
        {
            return;
        }
        OnDetachingCore();
        Actions.Detach();
        Host = null;
    }

    private protected virtual void OnAttachedCore() { }

    private protected virtual void OnDetachingCore() { }

    /// <summary>Invokes every action with the given parameter (the event args).</summary>
    private protected void InvokeActions(object? parameter)
    {
        foreach (TriggerAction action in Actions.ToList())
        {
            action.CallInvoke(parameter);
        }
    }

    protected override Freezable CreateInstanceCore() => (Freezable)Activator.CreateInstance(GetType())!;
}
