using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Base of the list tiles (Bouder*): the tile's frame and icon, its place in its list and the id and
/// kind of what it shows.
/// </summary>
public class UIBouder : MonoBehaviour
{
	public Image bouder;

	public Image icon;

	public Image rewardImage;

	[HideInInspector]
	public int indexInContainer;

	[HideInInspector]
	public int id;

	[HideInInspector]
	public int myType;
}
