/*
 * Unity asset mapping each TYPEITEM value to an array of sprites.
 */
using UnityEngine;

[CreateAssetMenu]
public class SpriteItemData : ScriptableObject
{
    [System.Serializable]
    public struct Info
    {
        public TYPEITEM typeItem;
        public Sprite[] sp;
    }
    public Info[] info;
}
