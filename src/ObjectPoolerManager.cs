/*
 * Builds one ObjectPooler per UnitPooler entry on Awake and registers itself as the static
 * Instance, keeping each pool in both listPooler and AllPool. SpawnUnit takes an object from the
 * pool at an index, then places and shows it. ClearAllPool destroys the pooled objects and empties
 * both lists.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjectPoolerManager : MonoBehaviour
{
    [HideInInspector]
    public List<ObjectPooler> listPooler;
    public UnitPooler[] unitPooler;

    public static ObjectPoolerManager Instance { get; private set; }

    private void Awake()
    {
        Instance = this;
        Init();
    }

    public List<ObjectPooler> AllPool;
    GameObject _unit;
    GameObject go;
    public void ClearAllPool()
    {
        foreach (ObjectPooler pool in AllPool)
        {
            foreach (GameObject pooled in pool.pooledObjects)
            {
                Destroy(pooled);
            }
        }
        // AllPool and listPooler hold the same pools, so both are emptied.
        AllPool.Clear();
        // After this, SpawnUnit fails on any index until Init runs again.
        listPooler.Clear();
    }

    /// <summary>
    /// Builds one pool per unit of unitPooler, in the same order, under this object.
    /// </summary>
    public void Init()
    {
        listPooler = new List<ObjectPooler>();
        AllPool = new List<ObjectPooler>();
        foreach (UnitPooler pooler in unitPooler)
        {
            ObjectPooler pool = new ObjectPooler(pooler.unit, pooler.amount, transform);
            listPooler.Add(pool);
            AllPool.Add(pool);
        }
    }
    private void Update()
    {

    }

    /// <summary>
    /// Shows a clone of unitPooler[index] at pos.
    /// </summary>
    public void SpawnUnit(int index, Vector2 pos)
    {
        // index must be below listPooler.Count. The position is set before SetActive so the object
        // first shows at pos.
        _unit = listPooler[index].GetPooledObject(transform);
        _unit.transform.position = pos;
        _unit.SetActive(true);
    }
}
