using UnityEngine;

/// <summary>
/// The game's data owner: one object for the whole run (it survives scene loads), reached through
/// instance.
/// </summary>
public class DataController : MonoBehaviour
{
	private void Awake()
	{
		if (DataController.instance != null && DataController.instance != this)
		{
			Destroy(gameObject);
			return;
		}
		DataController.instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public static DataController instance;
}
