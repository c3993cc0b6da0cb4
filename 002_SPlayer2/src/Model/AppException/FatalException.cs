/*
 * ApplicationException subclass with message and inner-exception constructors, told apart from
 * LightException only by type.
 */
using System;

namespace SPlayer2.Model.AppException
{
    /// <summary>
    /// アプリケーションを終了に導く例外 
    /// </summary>
    internal class FatalException : ApplicationException
    {
        public FatalException(string msg) : base(msg) { }
        public FatalException(string msg, Exception ex) : base(msg, ex) { }
    }
}
