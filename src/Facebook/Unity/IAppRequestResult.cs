namespace Facebook.Unity
{
    using System.Collections.Generic;

    /// <summary>
    /// Result of an request to the AppRequest SDK.
    /// </summary>
    public interface IAppRequestResult : IResult
    {
        /// <summary>
        /// Request ID returned from an AppRequest
        /// </summary>
        string RequestID { get; }

        /// <summary>
        /// Users who are sent the request
        /// </summary>
        IEnumerable<string> To { get; }
    }
}
