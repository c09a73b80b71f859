using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One day of the daily login table: its day, its reward, and whether it is taken or today's.
/// </summary>
public class BouderDailyLogin : UIBouder
{
	public Text dayText;

	public Text numberText;

	public GameObject doneObj;

	public GameObject todayObj;
}
