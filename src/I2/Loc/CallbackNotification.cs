/*
 * Runtime example that adds an English translation for one term, then builds text for
 * specialization "2" of another term through SpecializationManager.
 */
using UnityEngine;
using I2.Loc;

namespace I2.Loc
{
    public class CallbackNotification : MonoBehaviour
    {
		//--[ Methods ]----------------------------------------------
		public void OnModifyLocalization ()
		{
			LocalizationManager.SetTranslation("Example/String_ID2", "Text added on the runtime, not serialized by the asset", "en");
			
			string NewSpecialization = "2";
			SpecializationManager.SetSpecializedText("Example/Specialization1", "Text for specialization " + NewSpecialization, NewSpecialization);
		}
	}
}
