/*
 * Base for view models that stores [DependencyProperty] properties as WPF dependency properties
 * and pairs each view model with a controller. The constructor registers the subclass's properties
 * once per type, then finds and creates its controller. It hands the controller this view model
 * through the controller's ViewModel property and fills writable ICommand properties with
 * ControllerCommand objects bound to controller methods. Every property change is forwarded to the
 * controller's DependencyPropertyChangedEventRedirect. Both static caches are keyed by the
 * concrete view-model type, so the reflection work happens once per type.
 */
using System.Collections.Concurrent;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using RalneNex.Controller;
using RalneNex.Model.AttributeModel;

namespace RalneNex.ViewModel;

/// <summary>
/// ビューモデルの基底クラス
/// [DependencyProperty] の付いたプロパティを依存関係プロパティとして登録し、
/// 対になるコントローラ(AbstractController&lt;このビューモデル&gt;)を生成して、
/// ICommand プロパティに同名のコントローラメソッドを結び付けます。
/// </summary>
public abstract class AbstractViewModel : DependencyObject
{
    static readonly ConcurrentDictionary<(Type, string), DependencyProperty> Properties = new();
    static readonly ConcurrentDictionary<Type, Type> ControllerTypes = new();

    /// <summary>
    /// このビューモデルのコントローラ(XAML のトリガーの SourceObject)
    /// </summary>
    public IController Controller { get; }

    public AbstractViewModel? Parent { get; set; }

    public bool HasParent => Parent != null;

    protected AbstractViewModel()
    {
        // Registration must come before any GetPropertyValue call, because those calls look the
        // property up in Properties.
        RegisterProperties(GetType());
        var controllerType = ControllerTypes.GetOrAdd(GetType(), FindControllerType);
        // Passing true allows a non-public parameterless controller constructor.
        Controller = (IController)Activator.CreateInstance(controllerType, true)!;
        // The controller type must have a ViewModel property, or the null-forgiving access throws
        // a NullReferenceException.
        controllerType.GetProperty("ViewModel", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)!.SetValue(Controller, this);
        foreach (var prop in GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
        {
            if (prop.PropertyType != typeof(ICommand) || !prop.CanWrite) continue;
            // For example, a property named OkCommand binds to a public controller method
            // OkCommand and, if one exists, to OkCommandCanExecute. Without a matching method the
            // property keeps its current value.
            var method = controllerType.GetMethod(prop.Name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy);
            if (method == null) continue;
            var canExecute = controllerType.GetMethod(prop.Name + "CanExecute", BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy);
            prop.SetValue(this, new ControllerCommand(Controller, method, canExecute));
        }
    }

    static Type FindControllerType(Type vmType)
    {
        var baseType = typeof(AbstractController<>).MakeGenericType(vmType);
        // Takes the first non-abstract type in the view model's own assembly that derives from
        // AbstractController of this view-model type, and throws when there is none.
        return vmType.Assembly.GetTypes().FirstOrDefault(t => !t.IsAbstract && baseType.IsAssignableFrom(t))
            ?? throw new InvalidOperationException($"No controller for {vmType.FullName}");
    }

    static void RegisterProperties(Type vmType)
    {
        foreach (var prop in vmType.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
        {
            var attr = prop.GetCustomAttribute<DependencyPropertyAttribute>();
            if (attr == null) continue;
            Properties.GetOrAdd((vmType, prop.Name), _ =>
            {
                var type = prop.PropertyType;
                var init = attr.InitValue;
                // For example, an int InitValue of 1 for a double property becomes 1.0. For a
                // Nullable type, the underlying type is the conversion target.
                if (init != null && !type.IsInstanceOfType(init))
                {
                    init = Convert.ChangeType(init, Nullable.GetUnderlyingType(type) ?? type);
                }
                // A missing initial value on a value type becomes that type's default, such as
                // '\0' for char.
                init ??= type.IsValueType ? Activator.CreateInstance(type) : null;
                return DependencyProperty.Register(prop.Name, type, prop.DeclaringType!,
                    new PropertyMetadata(init, (d, e) => ((AbstractViewModel)d).Controller.DependencyPropertyChangedEventRedirect(d, e)));
            });
        }
    }

    protected T GetPropertyValue<T>([CallerMemberName] string name = "")
    {
        // CallerMemberName supplies the property name. A property without [DependencyProperty] has
        // no entry here, so the lookup throws KeyNotFoundException.
        return (T)GetValue(Properties[(GetType(), name)]);
    }

    protected void SetPropertyValue<T>(T value, [CallerMemberName] string name = "")
    {
        SetValue(Properties[(GetType(), name)], value);
    }

    /// <summary>
    /// コマンドの実行可否を再評価させます。
    /// </summary>
    public void CommandExecuteCheck()
    {
        // Makes WPF raise RequerySuggested, which ControllerCommand passes on as
        // CanExecuteChanged.
        CommandManager.InvalidateRequerySuggested();
    }
}
