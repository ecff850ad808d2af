namespace Facebook.Unity
{
    /// <summary>
    /// Indicates what HTTP method to use to execute a request.
    /// </summary>
    public enum HttpMethod
    {
        /// <summary>
        /// Use HTTP GET.
        /// </summary>
        GET,

        /// <summary>
        /// Use HTTP POST.
        /// </summary>
        POST,

        /// <summary>
        /// Use HTTP DELETE.
        /// </summary>
        DELETE,
    }
}
