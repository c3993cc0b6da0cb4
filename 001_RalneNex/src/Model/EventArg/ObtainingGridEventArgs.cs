/*
 * Event data with a settable DataGrid slot that a handler fills in and the sender then reads.
 */
using System.Windows.Controls;

namespace RalneNex.Model.EventArg;

public class ObtainingGridEventArgs : EventArgs
{
    public DataGrid? Instance { get; set; }
}
