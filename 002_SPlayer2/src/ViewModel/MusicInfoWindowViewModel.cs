/*
 * Holds the state of a dialog for editing an artist name and a song title. It has command slots
 * for rendering, text edits, OK and cancel, an IsOk result flag, and two text properties marked
 * with DependencyProperty.
 */
using RalneNex.Model.AttributeModel;
using RalneNex.ViewModel;
using System.Windows.Input;

namespace SPlayer2.ViewModel
{
  internal class MusicInfoWindowViewModel : AbstractViewModel
  {
    /// <summary>
    /// 表示したとき. 
    /// </summary>
    public ICommand? ContentRenderedCommand { get; set; }
    /// <summary>
    /// テキストの行が編集されたとき. 
    /// </summary>
    public ICommand? TextChangedCommand { get; set; }
    /// <summary>
    /// 読み込みボタン. 
    /// </summary>
    public ICommand? OkCommand { get; set; }
    /// <summary>
    /// キャンセルボタン. 
    /// </summary>
    public ICommand? CancelCommand { get; set; }
    /// <summary>
    /// OKボタンクリック時はtrue、それ以外はfalse. 
    /// </summary>
    public bool IsOk { get; set; }
    /// <summary>
    /// テキスト(アーティスト名). 
    /// </summary>
    [DependencyProperty]
    public string Artist
    {
      // Reads and writes go through the base class under the key from nameof(Artist), so the
      // getter and setter always use the same key, even after a rename.
      get => GetPropertyValue<string>(nameof(Artist));
      set => SetPropertyValue(value, nameof(Artist));
    }
    /// <summary>
    /// テキスト(曲名). 
    /// </summary>
    [DependencyProperty]
    public string Title
    {
      get => GetPropertyValue<string>(nameof(Title));
      set => SetPropertyValue(value, nameof(Title));
    }
  }
}
