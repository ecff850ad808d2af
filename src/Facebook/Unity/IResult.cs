namespace Facebook.Unity
{
    using System.Collections.Generic;

    /// <summary>
    /// Result of a request.
    /// </summary>
    public interface IResult
    {
        /// <summary>
        /// Gets the error string.
        /// </summary>
        string Error { get; }

        /// <summary>
        /// Gets the result dictionary.
        /// </summary>
        IDictionary<string, object> ResultDictionary { get; }

        /// <summary>
        /// Gets the raw result.
        /// </summary>
        string RawResult { get; }

        /// <summary>
        /// Gets a value indicating whether the request was cancelled.
        /// </summary>
        bool Cancelled { get; }
    }

    /// <summary>
    /// Result of a graph request.
    /// </summary>
    public interface IGraphResult : IResult
    {
        /// <summary>
        /// Gets the result arrary.
        /// </summary>
        /// <value>The results.</value>
        IList<object> ResultList { get; }

        /// <summary>
        /// Gets the texture.
        /// </summary>
        /// <value>The texture.</value>
        UnityEngine.Texture2D Texture { get; }
    }
}
