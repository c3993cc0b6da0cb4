// Stand-in for the Microsoft.Xaml.Behaviors (Microsoft.Xaml.Behaviors.Wpf) library, written for this
// project. It holds only the members the program calls: the Interaction.Triggers attached property
// and the collection it hands to the XAML parser.
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/xaml/behaviors", "Microsoft.Xaml.Behaviors")]
[assembly: XmlnsPrefix("http://schemas.microsoft.com/xaml/behaviors", "i")]

namespace Microsoft.Xaml.Behaviors;

/// <summary>
/// Holds the triggers of an element. XAML writes <c>&lt;i:Interaction.Triggers&gt;</c>; the parser
/// calls <see cref="GetTriggers"/> and adds each trigger to the returned collection.
/// </summary>
public static class Interaction
{
    // Registered under another name than "Triggers" so the XAML parser does not try to assign
    // the property but goes through GetTriggers and adds to the collection it returns.
    private static readonly DependencyProperty TriggersProperty = DependencyProperty.RegisterAttached(
        "ShadowTriggers", typeof(TriggerCollection), typeof(Interaction),
        new FrameworkPropertyMetadata(null, OnTriggersChanged));

    /// <summary>
    /// Returns the element's trigger collection, creating and attaching it on first use.
    /// </summary>
    public static TriggerCollection GetTriggers(DependencyObject obj)
    {
        ArgumentNullException.ThrowIfNull(obj);
        if (obj.GetValue(TriggersProperty) is not TriggerCollection triggers)
        {
            triggers = new TriggerCollection();
            // Set as a local value: the element becomes the collection's inheritance context, so
            // bindings on triggers and actions resolve against the element's DataContext.
            obj.SetValue(TriggersProperty, triggers);
        }
        return triggers;
    }

    private static void OnTriggersChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        (e.OldValue as TriggerCollection)?.Detach();
        (e.NewValue as TriggerCollection)?.Attach(d);
    }
}

/// <summary>
/// The triggers of one element. Being a FreezableCollection, it becomes the inheritance context
/// of the triggers added to it.
/// </summary>
public sealed class TriggerCollection : FreezableCollection<TriggerBase>
{
    private readonly AttachedItems<TriggerBase> _items;

    internal TriggerCollection()
    {
        _items = new AttachedItems<TriggerBase>(this, (t, host) => t.Attach(host), t => t.Detach());
    }

    internal void Attach(DependencyObject host) => _items.Attach(host);

    internal void Detach() => _items.Detach();

    protected override Freezable CreateInstanceCore() => new TriggerCollection();
}

/// <summary>
/// The actions of one trigger; the inheritance context of the actions added to it.
/// </summary>
public sealed class TriggerActionCollection : FreezableCollection<TriggerAction>
{
    private readonly AttachedItems<TriggerAction> _items;

    internal TriggerActionCollection()
    {
        _items = new AttachedItems<TriggerAction>(this, (a, host) => a.Attach(host), a => a.Detach());
    }

    internal void Attach(DependencyObject host) => _items.Attach(host);

    internal void Detach() => _items.Detach();

    protected override Freezable CreateInstanceCore() => new TriggerActionCollection();
}

/// <summary>
/// Keeps the items of a collection attached to the collection's host element: items added later
/// are attached, removed ones detached.
/// </summary>
internal sealed class AttachedItems<T> where T : DependencyObject
{
    private readonly FreezableCollection<T> _owner;
    private readonly Action<T, DependencyObject> _attach;
    private readonly Action<T> _detach;
    private readonly List<T> _attached = [];
    private DependencyObject? _host;

    public AttachedItems(FreezableCollection<T> owner, Action<T, DependencyObject> attach, Action<T> detach)
    {
        _owner = owner;
        _attach = attach;
        _detach = detach;
        ((INotifyCollectionChanged)owner).CollectionChanged += (_, _) => Sync();
    }

    public void Attach(DependencyObject host)
    {
        if (ReferenceEquals(_host, host))
        {
            return;
        }
        Detach();
        _host = host;
        Sync();
    }

    public void Detach()
    {
        foreach (T item in _attached)
        {
            _detach(item);
        }
        _attached.Clear();
        _host = null;
    }

    private void Sync()
    {
        if (_host is null)
        {
            return;
        }
        foreach (T gone in _attached.Where(a => !_owner.Contains(a)).ToList())
        {
            _detach(gone);
            _attached.Remove(gone);
        }
        foreach (T item in _owner.ToList())
        {
            if (!_attached.Contains(item))
            {
                _attached.Add(item);
                _attach(item, _host);
            }
        }
    }
}
