namespace Facebook.Unity
{
    /// <summary>
    /// Encapsulates the result from GroupCreate.
    /// </summary>
    public interface IGroupCreateResult : IResult
    {
        /// <summary>
        /// Adds only GroupId. Check Error and Cancelled from IResult first.
        /// </summary>
        string GroupId { get; }
    }
}
