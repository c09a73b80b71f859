/*
 * Configures a LocalizedString in code on Start by giving it a term, a target and a fallback
 * value, then localizes it and copies the result into a plain string field.
 */
using UnityEngine;
using I2.Loc;

namespace I2.Loc
{
	public class Example_LocalizedString : MonoBehaviour
	{
		//--[ Fields ]-----------------------------------------------
		public LocalizedString _MyLocalizedString;
		public string _NormalString;
		[TermsPopup] public string _StringWithTermPopup;
		
		//--[ Methods ]----------------------------------------------
		public void Start ()
		{
			Debug.Log(_MyLocalizedString);
			
			// To set a LocalizedString programatically, use SetTerm to avoid the default value being changed when
			// the term cannot be found in the current language (see LocalizedString.SetTerm(...) remarks)
			_MyLocalizedString.SetTerm("Example/Bonjour");

			_MyLocalizedString.LocalizeTarget = this;
			_MyLocalizedString.UnlocalizedValue = "DefaultValue";

			this._MyLocalizedString.DoLocalize();

			// Assigning to a string relies on an implicit conversion from LocalizedString.
			_NormalString = this._MyLocalizedString;
		}
	}
}
