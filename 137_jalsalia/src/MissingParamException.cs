/*
 * Exception for a missing or invalid parameter, with ApplicationException's three usual
 * constructors.
 */
using System;

namespace jalsalia
{
    /// <summary>
    /// Missing or invalid param check.
    /// </summary>
    public class MissingParamException : ApplicationException
    {
        public MissingParamException(string message) : base(message) { }
        public MissingParamException() { }
        public MissingParamException(string message, Exception inner) : base(message, inner) { }
    }
}
