/*
 * Serializable item property: a name, an unlock level and flag, and double values.
 */
using System.Collections.Generic;
using UnityEngine;


[System.Serializable]
public class PropertiesItem
{
    public string nameProperties;
    public int levelUnlock;
    public bool Unlock;
    public List<double> valueProperties;
}
