namespace Facebook.Unity
{
    /// <summary>
    /// Result of a login request.
    /// </summary>
    public interface ILoginResult : IResult
    {
        /// <summary>
        /// If not cancelled, the authorized access token.
        /// </summary>
        AccessToken AccessToken { get; }
    }
}
