namespace Facebook.Unity
{
    /// <summary>
    /// The callback handler that the SDK's platform callbacks are delivered to.
    /// </summary>
    internal interface IFacebookCallbackHandler
    {
    }
}
