using UnityEngine;

/// <summary>
/// Tap-to-start screen, wired to a LoadingPanel and its own button object.
/// </summary>
public class TouchToPlay : MonoBehaviour
{
	private void Start()
	{
	}

	public void BtnTouchToPlay()
	{
	}

	private DataController _dataController;

	public LoadingPanel loadingPanel;

	public GameObject btnTouchToPlay;

	private SoundController _soundController;
}
