namespace Facebook.Unity
{
    /// <summary>
    /// The OG action type to be used with all share, pick, and invite dialogs.
    /// </summary>
    public enum OGActionType
    {
        /// <summary>
        /// The object is being sent to another player.
        /// </summary>
        SEND,

        /// <summary>
        /// The object is being requested from players.
        /// </summary>
        ASKFOR,

        /// <summary>
        /// The turn is being over to another player.
        /// </summary>
        TURN
    }
}
