using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A pool of inactive clones of one unit, reused instead of instantiated each time.
/// </summary>
public class ObjectPooler
{
    public GameObject unit;
    public List<GameObject> pooledObjects = new List<GameObject>();

    public ObjectPooler(GameObject _unit, int amount, Transform parent)
    {
        unit = _unit;
        for (int i = 0; i < amount; i++)
        {
            AddObject(parent);
        }
    }

    GameObject AddObject(Transform parent)
    {
        GameObject go = Object.Instantiate(unit, parent);
        go.SetActive(false);
        pooledObjects.Add(go);
        return go;
    }

    /// <summary>
    /// An inactive clone; the pool grows by one when every clone is in use.
    /// </summary>
    public GameObject GetPooledObject(Transform parent)
    {
        foreach (GameObject go in pooledObjects)
        {
            if (go != null && !go.activeSelf)
            {
                return go;
            }
        }
        return AddObject(parent);
    }
}
