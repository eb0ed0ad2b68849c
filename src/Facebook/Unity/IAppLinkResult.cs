namespace Facebook.Unity
{
    using System.Collections.Generic;

    /// <summary>
    /// Encapsulates the result from fetching an app link.
    /// </summary>
    public interface IAppLinkResult : IResult
    {
        string Url { get; }

        string TargetUrl { get; }

        string Ref { get; }

        /// <summary>
        /// Extras is a string-keyed dictionary kept separate from IResult.ResultDictionary.
        /// </summary>
        IDictionary<string, object> Extras { get; }
    }
}
