using UnityEngine;

/// <summary>
/// The one live object of type T in the scene. A destroyed object compares equal to null, so after a
/// scene reload the accessor finds the new one.
/// </summary>
public static class Singleton<T> where T : Object
{
    static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = (T)Object.FindObjectOfType(typeof(T));
            }
            return instance;
        }
    }
}
