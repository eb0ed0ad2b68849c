namespace Facebook.Unity
{
    /// <summary>
    /// Encapsulates the result from refreshing the current access token.
    /// </summary>
    public interface IAccessTokenRefreshResult : IResult
    {
        /// <summary>
        /// Same member as ILoginResult, but the two interfaces share nothing beyond IResult.
        /// </summary>
        AccessToken AccessToken { get; }
    }
}
