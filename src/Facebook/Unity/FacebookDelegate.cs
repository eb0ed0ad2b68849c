namespace Facebook.Unity
{
    using UnityEngine;

    /// <summary>
    /// Delegate for Facebook callbacks.
    /// </summary>
    /// <param name="result">Result.</param>
    public delegate void FacebookDelegate<T>(T result)
        where T : IResult;

    /// <summary>
    /// Called when Unity is shown or hidden.
    /// </summary>
    /// <param name="isUnityShown">Whether Unity is shown</param>
    public delegate void HideUnityDelegate(bool isUnityShown);

    /// <summary>
    /// Takes no arguments, so the callback itself receives no success or failure value.
    /// </summary>
    public delegate void InitDelegate();

    /// <summary>
    /// Ordinal values are SEND = 0, ASKFOR = 1 and TURN = 2. Reordering the members changes any
    /// integer that is stored or passed.
    /// </summary>
    public enum OGActionType
    {
        SEND,
        ASKFOR,
        TURN
    }

    /// <summary>
    /// Specifies the mode in which to open the FB Share dialog.
    ///
    /// Supported modes:
    /// https://developers.facebook.com/docs/sharing/best-practices#modes
    /// </summary>
    /// <remarks>
    /// Similar to FB SDK's
    /// com.facebook.share.widget.ShareDialog.Mode enum
    /// </remarks>
    public enum ShareDialogMode
    {
        /// The platform will determine the best method to use for showing the
        /// dialog
        AUTOMATIC,

        /// Opens the native share dialog
        NATIVE,

        /// Opens the share dialog in webview
        WEB,

        /// Opens the share feed
        FEED
    }

    /// <summary>
    /// Describes the current platform.
    /// </summary>
    public enum FacebookUnityPlatform
    {
        /// <summary>
        /// Unknown is 0, the default value, so an unset field reads as Unknown.
        /// </summary>
        Unknown,
        Android,
        IOS,
        WebGL,
        WebPlayer
    }

    /// <summary>
    /// Http method enumeration.
    /// </summary>
    public enum HttpMethod
    {
        /// <summary>
        /// GET is 0, so default(HttpMethod) is GET.
        /// </summary>
        GET,
        POST,
        DELETE
    }
}
