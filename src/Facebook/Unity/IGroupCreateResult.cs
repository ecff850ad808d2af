namespace Facebook.Unity
{
    /// <summary>
    /// Result of creating a group.
    /// </summary>
    public interface IGroupCreateResult : IResult
    {
        /// <summary>
        /// Gets the group identifier.
        /// </summary>
        /// <value>The group identifier.</value>
        string GroupId { get; }
    }
}
