namespace Facebook.Unity
{
    using System.Collections.Generic;

    /// <summary>
    /// Encapsulates the result from an app request.
    /// </summary>
    public interface IAppRequestResult : IResult
    {
        string RequestID { get; }

        /// <summary>
        /// To is a sequence of strings and may hold several entries. Enumerate it; it has no
        /// indexer.
        /// </summary>
        IEnumerable<string> To { get; }
    }
}
