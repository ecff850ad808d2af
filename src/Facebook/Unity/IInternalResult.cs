namespace Facebook.Unity
{
    /// <summary>
    /// Visible only inside the SDK. It adds a callback identifier to a result.
    /// </summary>
    internal interface IInternalResult : IResult
    {
        /// <summary>
        /// Gets the callback identifier.
        /// </summary>
        string CallbackId { get; }
    }
}
