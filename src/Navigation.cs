using UnityEngine;

/// <summary>
/// Loads the pages' scenes; it keeps itself alive over scene loads.
/// </summary>
public class Navigation : MonoBehaviour
{
    public static Navigation Instance;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    public void LoadLevel(string sceneName)
    {
        Application.LoadLevel(sceneName);
    }
}
