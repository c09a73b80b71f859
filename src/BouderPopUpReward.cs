/*
 * A reward popup tile that adds a count label to UIBouder.
 */
using UnityEngine.UI;

public class BouderPopUpReward : UIBouder
{
	public Text numberRewardText;
}
