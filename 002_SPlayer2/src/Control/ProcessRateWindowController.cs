/*
 * Runs a task given as a SetState delegate while the progress window is open. SetInitializeData
 * stores the delegate and InitializedCommand creates the cancellation source.
 * ContentRenderedCommand calls the delegate with callbacks that write the indeterminate flag,
 * progress value, message and cancel button state into the view model, close the window, or hand
 * out the token that CancelCommand cancels.
 */
using RalneNex.Controller;
using SPlayer2.ViewModel;
using System.Threading.Tasks;

namespace SPlayer2.Control
{
    internal class ProcessRateWindowController : AbstractController<ProcessRateWindowViewModel>
    {
        public void InitializedCommand( )
        {
            ViewModel.TokenSource = new System.Threading.CancellationTokenSource( );
        }

        public async Task ContentRenderedCommand( )
        {
            // If no SetState data was stored, nothing runs and this method never closes the
            // window.
            if ( ViewModel.ProgressStatus != null )
            {
                await ViewModel.ProgressStatus( ( bool v ) => { ViewModel.IsIndeterminate = v; },
                                                ( double v ) => { ViewModel.ProcessValue = v; },
                                                ( string s ) => { ViewModel.MessageText = s; },
                                                ( ) => { RaiseCloseWindowEvent( ); },
                                                ( ) => 
                                                {
                                                    if ( ViewModel.TokenSource != null )
                                                    {
                                                        return ViewModel.TokenSource.Token;
                                                    }
                                                    // Before InitializedCommand has run, the task gets a
                                                    // token from a new source that nothing here ever
                                                    // cancels.
                                                    return new System.Threading.CancellationTokenSource( ).Token;
                                                },
                                                ( isEnabled ) => { ViewModel.IsEnabledCancelButton = isEnabled; } );
            }
        }

        public void CancelCommand( )
        {
            ViewModel.TokenSource?.Cancel( );
            ViewModel.IsEnabledCancelButton = false;
        }

        public override void SetInitializeData(object data)
        {
            if ( data is ProcessRateWindowViewModel.SetState state )
            {
                ViewModel.ProgressStatus = state;
            }
        }
    }
}
