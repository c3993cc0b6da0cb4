/*
 * Base controller that turns view-model requests into events for the view to handle: showing a
 * dialog or window, closing a window, copying text to the clipboard and checking for an opened
 * window. Each Raise method first forwards the request to the parent view model's controller. As a
 * result, only the root controller of a view-model chain fires its event. The handler writes its
 * result into the event args, and the method then returns that result.
 */
using RalneNex.Model.EventArg;
using RalneNex.View.Trigger.Dialog;
using RalneNex.ViewModel;
using System;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace RalneNex.Controller;

/// <summary>
/// ViewModelClass has no constraint, but every Raise method casts ViewModel to AbstractViewModel.
/// ViewModel must therefore hold such an instance before any of those methods is called.
/// </summary>
public abstract class AbstractController<ViewModelClass> : IController
{
  protected internal ViewModelClass? ViewModel { get; set; }

  [field: NonSerialized]
  [Obfuscation(Exclude = true)]
  public event EventHandler<ShowDialogEventArgs>? ShowDialogEvent;

  [field: NonSerialized]
  [Obfuscation(Exclude = true)]
  public event EventHandler<ShowWindowEventArgs>? ShowWindowEvent;

  [field: NonSerialized]
  [Obfuscation(Exclude = true)]
  public event EventHandler<ShowLegacyWindowEventArgs>? ShowLegacyWindowEvent;

  [field: NonSerialized]
  [Obfuscation(Exclude = true)]
  public event EventHandler<CloseWindowEventArgs>? CloseWindowEvent;

  [field: NonSerialized]
  [Obfuscation(Exclude = true)]
  public event EventHandler<CopyToClipBoardEventArgs>? CopyToClipBoardEvent;

  [field: NonSerialized]
  [Obfuscation(Exclude = true)]
  public event EventHandler<CheckOpenedWindowEventArgs>? CheckOpenedWindowEvent;

  public async Task<bool> RaiseShowDaialogEvent(IDialog dialogIns)
  {
    var vm = (AbstractViewModel)(object)ViewModel!;
    // A child view model hands the request to its parent's controller. The recursion ends at the
    // first view model with no parent, and that controller's subscribers handle the request.
    if (vm.HasParent)
    {
      return await vm.Parent!.Controller.RaiseShowDaialogEvent(dialogIns);
    }
    var e = new ShowDialogEventArgs(dialogIns);
    ShowDialogEvent?.Invoke(this, e);

    // The handler may finish the dialog later. This loop polls every 100 ms, and the task
    // completes only once some handler has set DialogResult.
    while (e.DialogResult == null)
    {
      await Task.Delay(100);
    }

    // DialogResult is non-null here, so this returns the dialog's own true or false.
    return e.DialogResult != null && e.DialogResult.Value;
  }

  public AbstractViewModel? RaiseShowWindowEvent(Type key, object? data = null, bool isDialog = true, bool hasOwner = true)
  {
    var vm = (AbstractViewModel)(object)ViewModel!;
    if (vm.HasParent)
    {
      return vm.Parent!.Controller.RaiseShowWindowEvent(key, data, isDialog, hasOwner);
    }
    var e = new ShowWindowEventArgs(key, data, isDialog, hasOwner);
    ShowWindowEvent?.Invoke(this, e);

    // This is null when no handler is attached or the handler did not set ViewModel.
    return e.ViewModel;
  }

  public Window? RaiseLegacyShowWindowEvent(Type key)
  {
    var vm = (AbstractViewModel)(object)ViewModel!;
    if (vm.HasParent)
    {
      return vm.Parent!.Controller.RaiseLegacyShowWindowEvent(key);
    }

    var e = new ShowLegacyWindowEventArgs(key);

    ShowLegacyWindowEvent?.Invoke(this, e);

    return e.Gui;
  }

  public Window? RaiseLegacyShowWindowEvent(Type key, params object?[] args)
  {
    var vm = (AbstractViewModel)(object)ViewModel!;
    if (vm.HasParent)
    {
      return vm.Parent!.Controller.RaiseLegacyShowWindowEvent(key, args);
    }

    var e = new ShowLegacyWindowEventArgs(key, args);

    ShowLegacyWindowEvent?.Invoke(this, e);

    return e.Gui;
  }
  public void RaiseCloseWindowEvent()
  {
    var vm = (AbstractViewModel)(object)ViewModel!;
    if (vm.HasParent)
    {
      vm.Parent!.Controller.RaiseCloseWindowEvent();
      return;
    }
    // ReturnValue starts as false, and handlers may change it, but it is not read back here.
    var e = new CloseWindowEventArgs { ReturnValue = false };
    CloseWindowEvent?.Invoke(this, e);
  }

  public void RaiseCopyToClipBoardEvent(TextBox ctl)
  {
    var vm = (AbstractViewModel)(object)ViewModel!;
    if (vm.HasParent)
    {
      vm.Parent!.Controller.RaiseCopyToClipBoardEvent(ctl);
      return;
    }
    var e = new CopyToClipBoardEventArgs(ctl);
    CopyToClipBoardEvent?.Invoke(this, e);
  }

  public bool RaiseCheckOpenedWindowEvent()
  {
    var vm = (AbstractViewModel)(object)ViewModel!;
    if (vm.HasParent)
    {
      return vm.Parent!.Controller.RaiseCheckOpenedWindowEvent();
    }
    var e = new CheckOpenedWindowEventArgs();
    CheckOpenedWindowEvent?.Invoke(this, e);
    // This stays false unless a handler sets IsOpened.
    return e.IsOpened;
  }

  public virtual void DependencyPropertyChangedEventRedirect(DependencyObject sender, DependencyPropertyChangedEventArgs e) { }
  public virtual void SetInitializeData(object data) { }
  public virtual void ExecAfterProcess() { }
}
