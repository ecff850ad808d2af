namespace Facebook.Unity
{
    /// <summary>
    /// An enum indicating a Share Dialog Mode.
    /// </summary>
    public enum ShareDialogMode
    {
        /// <summary>
        /// AUTOMATIC Share Mode, 
        /// This lets Facebook pick the mode automatically for you.
        /// </summary>
        AUTOMATIC,

        /// <summary>
        /// NATIVE Share Mode, 
        /// requires the native app installed on the device.
        /// </summary>
        NATIVE,

        /// <summary>
        /// WEB Share Mode,
        /// uses the api.facebook.com endpoint.
        /// </summary>
        WEB,

        /// <summary>
        /// FEED Share Mode,
        /// uses the www.facebook.com/dialog/feed endpoint.
        /// </summary>
        FEED,
    }
}
