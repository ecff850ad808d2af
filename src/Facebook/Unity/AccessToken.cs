namespace Facebook.Unity
{
    /// <summary>
    /// Contains the access token and related information.
    /// </summary>
    public class AccessToken
    {
    }
}
