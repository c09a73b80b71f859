/*
 * Editor-created asset that holds a list of name strings.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu]
public class NameData : ScriptableObject
{
   public List<string> listName;

}
