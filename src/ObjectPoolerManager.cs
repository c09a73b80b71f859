using System.Collections.Generic;
using UnityEngine;

public class ObjectPoolerManager : MonoBehaviour
{
    /// <summary>
    /// Hidden in the Inspector, but as a public field Unity still serializes it.
    /// </summary>
    [HideInInspector]
    public List<ObjectPooler> listPooler;
    public UnitPooler[] unitPooler;

    /// <summary>
    /// The setter is private, so only this class can assign the shared instance.
    /// </summary>
    public static ObjectPoolerManager Instance { get; private set; }

    private void Awake()
    {
    }

    public List<ObjectPooler> AllPool;
    GameObject _unit;
    GameObject go;
    public void ClearAllPool()
    {
    }

    public void Init()
    {
    }
    private void Update()
    {

    }

    public void SpawnUnit(int index, Vector2 pos)
    {
    }
}
