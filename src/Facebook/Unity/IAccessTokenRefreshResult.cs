namespace Facebook.Unity
{
    /// <summary>
    /// A callback that occurs when an AccessToken has been refreshed.
    /// </summary>
    public interface IAccessTokenRefreshResult : IResult
    {
        /// <summary>
        /// Gets the refreshed AccesssToken object.
        /// </summary>
        /// <value>
        /// The AccessToken object with a refreshed AcessToken string and expiration date.
        /// </value>
        AccessToken AccessToken { get; }
    }
}
