/*
 * Switches the active language by assigning a name to LocalizationManager.CurrentLanguage; the
 * three parameterless methods pass fixed names and suit UI button events.
 */
using UnityEngine;
using I2.Loc;

namespace I2.Loc
{
	public class Example_ChangeLanguage : MonoBehaviour 
	{
		//--[ Methods ]----------------------------------------------
		public void SetLanguage_English ()
		{
			SetLanguage("English");
		}

		public void SetLanguage_French ()
		{
			SetLanguage("French");
		}

		public void SetLanguage_Spanish ()
		{
			SetLanguage("Spanish");
		}

		public void SetLanguage (string LangName)
		{
			LocalizationManager.CurrentLanguage = LangName;
		}
	}
}
