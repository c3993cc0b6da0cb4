// Stand-in for the Microsoft.Xaml.Behaviors (Microsoft.Xaml.Behaviors.Wpf) library, written for this
// project. It holds only the members the program calls: the event trigger.
using Expression = System.Linq.Expressions.Expression;
using ParameterExpression = System.Linq.Expressions.ParameterExpression;
using System.Reflection;
using System.Windows;

namespace Microsoft.Xaml.Behaviors;

/// <summary>
/// Fires its actions when the named event of the source object is raised, passing the event args.
/// The source is <see cref="SourceObject"/> when that property is set (locally or by binding),
/// otherwise the element the trigger is attached to.
/// </summary>
public class EventTrigger : TriggerBase
{
    public static readonly DependencyProperty EventNameProperty = DependencyProperty.Register(
        nameof(EventName), typeof(string), typeof(EventTrigger),
        new FrameworkPropertyMetadata("Loaded", OnSourceChanged));

    public static readonly DependencyProperty SourceObjectProperty = DependencyProperty.Register(
        nameof(SourceObject), typeof(object), typeof(EventTrigger),
        new FrameworkPropertyMetadata(null, OnSourceChanged));

    private static readonly MethodInfo OnEventMethod =
        typeof(EventTrigger).GetMethod(nameof(OnEvent), BindingFlags.Instance | BindingFlags.NonPublic)!;

    private object? _hookedSource;
    private EventInfo? _hookedEvent;
    private Delegate? _hookedHandler;

    /// <summary>Name of the event to listen to.</summary>
    public string EventName
    {
        get => (string)GetValue(EventNameProperty);
        set => SetValue(EventNameProperty, value);
    }

    /// <summary>The object whose event is listened to; unset means the attached element.</summary>
    public object SourceObject
    {
        get => GetValue(SourceObjectProperty);
        set => SetValue(SourceObjectProperty, value);
    }

    /// <summary>The event listened to; subclasses override it to name a fixed event.</summary>
    protected virtual string GetEventName() => EventName;

    private protected override void OnAttachedCore() => Hook();

    private protected override void OnDetachingCore() => Unhook();

    private static void OnSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((EventTrigger)d).Hook();
    }

    private void OnEvent(object? args) => InvokeActions(args);

    private void Hook()
    {
        Unhook();
        if (Host is null)
        {
            return;
        }
        // A SourceObject that is set but currently null (e.g. a binding not yet resolved) hooks
        // nothing rather than falling back to the element.
        bool sourceSet = ReadLocalValue(SourceObjectProperty) != DependencyProperty.UnsetValue;
        object? source = sourceSet ? SourceObject : Host;
        string? name = GetEventName();
        if (source is null || string.IsNullOrEmpty(name))
        {
            return;
        }

        EventInfo? info = source.GetType().GetEvent(name, BindingFlags.Instance | BindingFlags.Public);
        if (info?.EventHandlerType is not null)
        {
            Delegate handler = CreateHandler(info.EventHandlerType);
            info.AddEventHandler(source, handler);
            (_hookedSource, _hookedEvent, _hookedHandler) = (source, info, handler);
        }
    }

    private void Unhook()
    {
        if (_hookedSource is not null && _hookedEvent is not null && _hookedHandler is not null)
        {
            _hookedEvent.RemoveEventHandler(_hookedSource, _hookedHandler);
        }
        (_hookedSource, _hookedEvent, _hookedHandler) = (null, null, null);
    }

    /// <summary>
    /// Builds a delegate of the event's handler type that calls OnEvent with the handler's last
    /// argument (the event args for the usual (sender, args) signature).
    /// </summary>
    private Delegate CreateHandler(Type handlerType)
    {
        MethodInfo invoke = handlerType.GetMethod("Invoke")
            ?? throw new ArgumentException($"{handlerType} is not a delegate type.");
        ParameterExpression[] parameters = invoke.GetParameters()
            .Select(p => Expression.Parameter(p.ParameterType, p.Name))
            .ToArray();
        Expression args = parameters.Length > 0 && !parameters[^1].IsByRef
            ? Expression.Convert(parameters[^1], typeof(object))
            : Expression.Constant(null, typeof(object));
        Expression body = Expression.Call(Expression.Constant(this), OnEventMethod, args);
        if (invoke.ReturnType != typeof(void))
        {
            body = Expression.Block(body, Expression.Default(invoke.ReturnType));
        }
        return Expression.Lambda(handlerType, body, parameters).Compile();
    }
}
