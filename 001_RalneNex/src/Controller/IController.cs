/*
 * Declares the contract a controller offers to its views: six events through which window, dialog,
 * clipboard and open-window requests are published, and a Raise method for each event that fires
 * it and hands back a result where one is needed. It also takes redirected dependency property
 * changes, initial data and a post-processing step.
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

public interface IController
{
    [Obfuscation(Exclude = true)]
    public event EventHandler<ShowDialogEventArgs>? ShowDialogEvent;
    [Obfuscation(Exclude = true)]
    public event EventHandler<ShowWindowEventArgs>? ShowWindowEvent;
    [Obfuscation(Exclude = true)]
    public event EventHandler<ShowLegacyWindowEventArgs>? ShowLegacyWindowEvent;
    [Obfuscation(Exclude = true)]
    public event EventHandler<CloseWindowEventArgs>? CloseWindowEvent;
    [Obfuscation(Exclude = true)]
    public event EventHandler<CopyToClipBoardEventArgs>? CopyToClipBoardEvent;
    [Obfuscation(Exclude = true)]
    public event EventHandler<CheckOpenedWindowEventArgs>? CheckOpenedWindowEvent;

    /// <summary>
    /// The Task&lt;bool&gt; return lets callers await the dialog's outcome.
    /// </summary>
    public Task<bool> RaiseShowDaialogEvent(IDialog dialogIns);
    /// <summary>
    /// By default both isDialog and hasOwner are true, so callers must pass false to change them.
    /// Callers must check the nullable result.
    /// </summary>
    public AbstractViewModel? RaiseShowWindowEvent(Type key, object? data = null, bool isDialog = true, bool hasOwner = true);
    public Window RaiseLegacyShowWindowEvent(Type key);
    public Window RaiseLegacyShowWindowEvent(Type key, params object[] args);
    public void RaiseCloseWindowEvent();
    public void RaiseCopyToClipBoardEvent(TextBox ctl);
    public bool RaiseCheckOpenedWindowEvent();
    public void DependencyPropertyChangedEventRedirect(DependencyObject sender, DependencyPropertyChangedEventArgs e);
    public void SetInitializeData(object data);
    public void ExecAfterProcess();
}
