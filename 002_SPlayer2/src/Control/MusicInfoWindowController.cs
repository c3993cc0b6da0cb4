/*
 * Backs a dialog that edits a playlist item's artist and title. SetInitializeData copies both from
 * the item into the view model, OK is allowed only with a non-empty title and sets IsOk before
 * closing, and cancel closes without setting it.
 */
using RalneNex.Controller;
using SPlayer2.Model;
using SPlayer2.View;
using SPlayer2.ViewModel;
using System.Windows;

namespace SPlayer2.Control
{
    internal class MusicInfoWindowController : AbstractController<MusicInfoWindowViewModel>
    {
        public static void ContentRenderedCommand( )
        {

        }

        public static void TextChangedCommand( )
        {

        }

        public void OkCommand( ) 
        {
            ViewModel.IsOk = true;
            RaiseCloseWindowEvent( );
        }

        public bool OkCommandCanExecute( ) 
        {
            if ( string.IsNullOrEmpty( ViewModel.Title ) )
            {
                return false;
            }
            return true;
        }

        public void CancelCommand( )
        {
            RaiseCloseWindowEvent( );
        }

        public override void SetInitializeData(object data)
        {
            // Data of any other type leaves Artist and Title at their current values.
            if ( data is Model.PlayList.AbstractItem item )
            {
                ViewModel.Artist = item.Artist;
                ViewModel.Title = item.Title;
            }
        }
    }
}
