using System.Collections.Generic;

namespace Facebook.Unity
{
    using UnityEngine;

    /// <summary>
    /// Encapsulates the result from a Graph API call.
    /// </summary>
    public interface IGraphResult : IResult
    {
        /// <summary>
        /// Adds list and texture views on top of IResult's dictionary and raw string.
        /// </summary>
        IList<object> ResultList { get; }

        Texture2D Texture { get; }
    }
}
