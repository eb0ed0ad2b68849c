using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// A few swipe effects made up front; each hides itself again after it has played.
/// </summary>
public class SwipeEffectsPool : MonoBehaviour
{
    public static SwipeEffectsPool Instance;
    public GameObject pooledObject;
    public int pooledAmount = 3;

    List<GameObject> pooledObjects = new List<GameObject>();

    void Awake()
    {
        Instance = this;
        for (int i = 0; i < pooledAmount; i++)
        {
            var effect = (GameObject)Instantiate(pooledObject);
            effect.transform.parent = transform;
            effect.SetActive(false);
            pooledObjects.Add(effect);
        }
    }

    /// <summary>
    /// An inactive effect, or null when all are playing.
    /// </summary>
    public GameObject GetPooledObject()
    {
        foreach (var effect in pooledObjects)
        {
            if (!effect.activeSelf)
            {
                StartCoroutine(HideAfterPlaying(effect));
                return effect;
            }
        }
        return null;
    }

    IEnumerator HideAfterPlaying(GameObject effect)
    {
        yield return Wait.POINT_FIVE_SECOND;
        effect.SetActive(false);
    }
}
