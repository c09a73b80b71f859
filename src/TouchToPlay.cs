using UnityEngine;

/// <summary>
/// Tap-to-start screen, wired to a LoadingPanel and its own button object.
/// </summary>
public class TouchToPlay : MonoBehaviour
{
	private void Start()
	{
		_dataController = DataController.instance;
		_soundController = SoundController.instance;
		loadingPanel.gameObject.SetActive(false);
		btnTouchToPlay.SetActive(true);
	}

	/// <summary>
	/// Goes on to the menu, build index 1, through the loading panel.
	/// </summary>
	public void BtnTouchToPlay()
	{
		_soundController.PlaySoundBtn(0);
		btnTouchToPlay.SetActive(false);
		loadingPanel.SetProcessPanel(1);
	}

	private DataController _dataController;

	public LoadingPanel loadingPanel;

	public GameObject btnTouchToPlay;

	private SoundController _soundController;
}
