using UnityEngine;

namespace I2.Loc
{
	public class ToggleLanguage : MonoBehaviour 
	{
		void Start ()
		{
			#if UNITY_EDITOR

			test ();

			#endif
		}
		
		void test()
		{
			LocalizationManager.CurrentLanguage = "English";
		}
	}
}
