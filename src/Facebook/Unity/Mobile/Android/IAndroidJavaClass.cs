/*
 * Wraps static calls on an Android Java class: one typed call with no arguments and one void call
 * with any arguments.
 */
namespace Facebook.Unity.Mobile.Android
{
    internal interface IAndroidJavaClass
    {
        T CallStatic<T>(string methodName);

        void CallStatic(string methodName, params object[] args);
    }
}
