namespace Facebook.Unity
{
    using System.Collections.Generic;

    /// <summary>
    /// Encapsulates the result from making a call to a service proxy.
    /// </summary>
    public interface IResult
    {
        /// <summary>
        /// Gets the error, if any, that occured during the proxy call.
        /// </summary>
        string Error { get; }

        /// <summary>
        /// Gets the result.
        /// </summary>
        IDictionary<string, object> ResultDictionary { get; }

        /// <summary>
        /// Gets the raw result.
        /// </summary>
        string RawResult { get; }

        /// <summary>
        /// Gets a value indicating whether this <see cref="Facebook.Unity.IResult"/> was cancelled.
        /// </summary>
        /// <value><c>true</c> if cancelled; otherwise, <c>false</c>.</value>
        bool Cancelled { get; }
    }
}
