namespace Facebook.Unity.Mobile
{
    /// <summary>
    /// A callback for mobile, in addition to the regular callback.
    /// </summary>
    internal interface IMobileFacebookCallbackHandler : IFacebookCallbackHandler
    {
        /// <summary>
        /// Called when App Invite completes.
        /// </summary>
        /// <param name="message">Raw message from the Facebook call.</param>
        void OnAppInviteComplete(string message);

        /// <summary>
        /// Called when Fetch Deferred App Link Data complete
        /// </summary>
        /// <param name="message">Raw message from the Facebook call.</param>
        void OnFetchDeferredAppLinkComplete(string message);

        /// <summary>
        /// Called when Refresh Current Access Token completes.
        /// </summary>
        /// <param name="message">Raw message from the Facebook call.</param>
        void OnRefreshCurrentAccessTokenComplete(string message);
    }
}
