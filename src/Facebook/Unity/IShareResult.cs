namespace Facebook.Unity
{
    /// <summary>
    /// Result of sharing.
    /// </summary>
    public interface IShareResult : IResult
    {
        /// <summary>
        /// Gets the post identifier.
        /// </summary>
        /// <value>The post identifier.</value>
        string PostId { get; }
    }
}
