namespace Facebook.Unity
{
    /// <summary>
    /// The Unity platforms supported by Facebook
    /// </summary>
    public enum FacebookUnityPlatform
    {
        /// <summary>
        /// Unknown is first, so it is the default value.
        /// </summary>
        Unknown,

        Android,

        IOS,

        WebGL,

        WebPlayer
    }
}
