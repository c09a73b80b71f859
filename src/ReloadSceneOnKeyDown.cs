using UnityEngine;
using UnityEngine.SceneManagement;

public class ReloadSceneOnKeyDown : MonoBehaviour 
{
	public KeyCode reloadKey = KeyCode.Escape;

	void Update () 
	{
		// If the player presses the 'Reload Key' ...
		if(Input.GetKeyDown(reloadKey))
		{
			// ... reload the current level.
			SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
		}
	}
}
