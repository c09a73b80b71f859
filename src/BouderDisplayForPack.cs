using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A reward tile of the pack offers: the reward's name (TextIcon) and amount beside the icon.
/// </summary>
public class BouderDisplayForPack : UIBouder
{
	/// <summary>
	/// Under parent, one copy of template per reward with an amount, in the order gold, stones,
	/// runes, silver keys, gold keys, items.
	/// </summary>
	public static void DisplayRewards(BouderDisplayForPack template, GameObject parent, int[] valueRewards)
	{
		for (int i = 0; i < valueRewards.Length; i++)
		{
			if (valueRewards[i] <= 0)
			{
				continue;
			}
			BouderDisplayForPack tile = Instantiate(template, parent.transform);
			tile.gameObject.SetActive(true);
			tile.icon.sprite = Resources.Load<Sprite>("Sprite/Reward/" + nameRewards[i].ToLower());
			tile.TextIcon.text = nameRewards[i].GetText(true);
			tile.amountText.text = "X" + valueRewards[i];
		}
	}

	public static readonly string[] nameRewards = { "Gold", "Stone", "Rune", "Silver key", "Gold key", "Item" };

	public Text TextIcon;

	public Text amountText;
}
