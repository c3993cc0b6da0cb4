/*
 * Event args that carry a playback error, which must be supplied when the args are created.
 */
using SPlayer2.Model.AppException;

namespace SPlayer2.Model.EventArg;

/// <summary>
/// 再生中のエラーの通知
/// </summary>
internal class PlayingExceptionEventArgs : EventArgs
{
    public required LightException LightException { get; init; }
}
