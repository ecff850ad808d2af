/*
 * Declares a callback that takes a flag for whether Unity is shown.
 */
namespace Facebook.Unity
{
    public delegate void HideUnityDelegate(bool isUnityShown);
}
