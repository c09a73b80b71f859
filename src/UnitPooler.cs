using UnityEngine;

/// <summary>
/// One unit the pool manager keeps clones of, and how many it makes at start.
/// </summary>
[System.Serializable]
public class UnitPooler
{
    public GameObject unit;
    public int amount;
}
