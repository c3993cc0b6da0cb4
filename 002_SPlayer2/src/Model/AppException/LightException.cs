/*
 * ApplicationException subclass for milder errors; the bookmark drop handler catches it to show an
 * error dialog.
 */
using System;

namespace SPlayer2.Model.AppException
{
    /// <summary>
    /// 軽めの例外 
    /// </summary>
    internal class LightException : ApplicationException
    {
        public LightException(string msg) : base(msg) { }
        public LightException(string msg, Exception ex) : base(msg, ex) { }
    }
}
