/*
 * Unity asset holding a list of sprite lists, one inner list per entry of sprite_skillhero.
 */
using System.Collections.Generic;
using UnityEngine;


[CreateAssetMenu]
public class Sprite_Container : ScriptableObject
{
    [System.Serializable]
    public class SpriteSkill
    {
        public List<Sprite> spriteSkill;
    }
    public List<SpriteSkill> sprite_skillhero;
}
