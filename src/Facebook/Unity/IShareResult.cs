namespace Facebook.Unity
{
    /// <summary>
    /// Encapsulates the result from a share.
    /// </summary>
    public interface IShareResult : IResult
    {
        /// <summary>
        /// Adds only PostId. Check Error and Cancelled from IResult first.
        /// </summary>
        string PostId { get; }
    }
}
