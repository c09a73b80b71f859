using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Loading screen: fills its bar and shows the percentage over timeLoad seconds, then loads the
/// scene with the given build index.
/// </summary>
public class LoadingPanel : MonoBehaviour
{
	public void SetProcessPanel(int indexScene)
	{
		gameObject.SetActive(true);
		StartCoroutine(Process(indexScene));
	}

	private IEnumerator Process(int indexScene)
	{
		float time = 0f;
		while (time < timeLoad)
		{
			time += Time.unscaledDeltaTime;
			ShowProcess(Mathf.Clamp01(time / timeLoad));
			yield return null;
		}
		LoadDataIngame loadData = FindObjectOfType<LoadDataIngame>();
		if (loadData != null)
		{
			loadData.LoadDataMission_Easy();
			loadData.LoadDataMission_Normal();
			loadData.LoadDataMission_Hard();
			loadData.LoadDataEnemy();
			loadData.LoadDataMiniboss();
			loadData.LoadDataBoss();
		}
		SceneManager.LoadScene(indexScene);
	}

	private void ShowProcess(float process)
	{
		imgProcess.fillAmount = process;
		txtProcess.text = Mathf.RoundToInt(process * 100f) + "%";
	}

	public Image imgProcess;

	public Text txtProcess;

	public float timeLoad = 1f;
}
