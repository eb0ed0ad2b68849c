namespace Facebook.Unity
{
    /// <summary>
    /// Encapsulates the result from making a login request.
    /// </summary>
    public interface ILoginResult : IResult
    {
        /// <summary>
        /// AccessToken is the only member beyond IResult's error, cancel and raw data.
        /// </summary>
        AccessToken AccessToken { get; }
    }
}
