/*
 * LightException subclass adding no members, so handlers that catch LightException also receive
 * it.
 */
using System;

namespace SPlayer2.Model.AppException
{
    /// <summary>
    /// 再生エラーした時の例外です。
    /// </summary>
    internal class PlayAudioTrackException : LightException
    {
        public PlayAudioTrackException(string msg) : base(msg) { }
        public PlayAudioTrackException(string msg, Exception ex) : base(msg, ex) { }
    }
}
