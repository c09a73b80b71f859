/*
 * EndEvent hides the object set in MyObj by deactivating it.
 */
using UnityEngine;

public class EventForAnimator : MonoBehaviour
{
	public void EndEvent()
	{
		MyObj.SetActive(false);
	}

	public GameObject MyObj;
}
