namespace Facebook.Unity.Mobile.Android
{
    /// <summary>
    /// Interface for android java class.
    /// Mainly used in tests where we would like to mock android calls
    /// </summary>
    internal interface IAndroidJavaClass
    {
        /// <summary>
        /// This overload returns a value. The other takes arguments and returns nothing.
        /// </summary>
        T CallStatic<T>(string methodName);

        void CallStatic(string methodName, params object[] args);
    }
}
