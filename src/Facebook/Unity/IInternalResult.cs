namespace Facebook.Unity
{
    /// <summary>
    /// Encapsulates the results from calls into the native SDKs that will be handled by this library.
    /// </summary>
    internal interface IInternalResult : IResult
    {
        /// <summary>
        /// Internal, so CallbackId is hidden from code outside this assembly.
        /// </summary>
        string CallbackId { get; }
    }
}
