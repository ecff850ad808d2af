namespace Facebook.Unity
{
    using System.Collections.Generic;

    /// <summary>
    /// Result of an request to the DeferredAppLink SDK.
    /// </summary>
    public interface IAppLinkResult : IResult
    {
        /// <summary>
        /// The url for the cross-channel container.
        /// </summary>
        string Url { get; }

        /// <summary>
        /// The target url.
        /// </summary>
        string TargetUrl { get; }

        /// <summary>
        /// The ref value.
        /// </summary>
        string Ref { get; }

        /// <summary>
        /// The extra values.
        /// </summary>
        IDictionary<string, object> Extras { get; }
    }
}
