/*
 * Adds mobile-only completion callbacks to the Facebook callback handler: app invites, deferred
 * app links and access-token refresh, each given its result as a string.
 */
namespace Facebook.Unity.Mobile
{
    using UnityEngine;
    using Facebook.Unity.Canvas;

    #region Interfaces

    internal interface IMobileFacebookCallbackHandler : IFacebookCallbackHandler
    {
        void OnAppInviteComplete(string message);

        void OnFetchDeferredAppLinkComplete(string message);

        void OnRefreshCurrentAccessTokenComplete(string message);
    }

    #endregion
}
