namespace Quasario.RemoteAccess
{
    /// <summary>
    /// The outcome of a remote connection attempt: whether it succeeded and, when it did not,
    /// why.
    /// </summary>
    public class Result
    {
        public Result(bool success, string message)
        {
            Success = success;
            Message = message;
        }

        public bool Success { get; private set; }

        /// <summary>
        /// Null on success.
        /// </summary>
        public string Message { get; private set; }
    }
}
