/*
 * Steps the player through the in-game tutorial and saves the reached step in PlayerPrefs under
 * STEPTUTORIAL_GAMEPLAY, so it resumes there. InitTutorial hides every step and disables the
 * controls. It then shows the saved step, or, when all steps are done, re-enables the controls and
 * destroys itself. Update watches the joystick and hero for the action the current step asks for
 * and calls EndStepTutorial, which saves the next step and shows it or finishes.
 */
using System.Collections.Generic;
using UnityEngine;

public class TutorialIngame : MonoBehaviour
{
	public void InitTutorial()
	{
		for (int i = 0; i < this.allStepTutorial.Count; i++)
		{
			this.allStepTutorial[i].SetActive(false);
		}
		this.maskTuto.SetActive(false);
		this.handGo.SetActive(false);
		this.joystick.enabled = false;
		this.btnAttack.enabled = false;
		this.btnjump.enabled = false;
		this.btnDash.enabled = false;
		// A saved step at or past the step count means the tutorial was already finished, so the
		// controls are given back and the object is removed.
		if (PlayerPrefs.GetInt(STEPTUTORIAL_GAMEPLAY) >= this.allStepTutorial.Count)
		{
			this.joystick.enabled = true;
			this.btnAttack.enabled = true;
			this.btnjump.enabled = true;
			this.btnDash.enabled = true;
			UnityEngine.Object.Destroy(base.gameObject);
			return;
		}
		this.currentTuto = PlayerPrefs.GetInt(STEPTUTORIAL_GAMEPLAY);
		this.ShowTutorial(this.currentTuto);
	}

	private void Awake()
	{
		// Starts hidden and registers the static instance.
		base.gameObject.SetActive(false);
		TutorialIngame.instance = this;
	}

	private void Start()
	{
	}

	private void Update()
	{
		if (this.currentTuto == 0)
		{
			if (Gamecontroller.instance._joystick.Direction != Vector2.zero)
			{
				this.EndStepTutorial(this.currentTuto);
				return;
			}
		}
		else if (this.currentTuto == 2)
		{
			// While numberSwaphero is above zero, the hand is hidden and the step stays open
			// whatever the hero does.
			if (Gamecontroller.instance.numberSwaphero > 0)
			{
				this.handGo.gameObject.SetActive(false);
				return;
			}
			if (Herocontroller.instance is Hero1 ? ((Hero1)Herocontroller.instance).isAttack : ((Hero2)Herocontroller.instance).isAttack)
			{
				this.handGo.gameObject.SetActive(false);
				this.EndStepTutorial(this.currentTuto);
				return;
			}
		}
		else if (this.currentTuto == 3 && (Herocontroller.instance is Hero1 ? ((Hero1)Herocontroller.instance).isJump : ((Hero2)Herocontroller.instance).isJump))
		{
			this.EndStepTutorial(this.currentTuto);
		}
	}

	public void ShowTutorial(int step)
	{
		this.allStepTutorial[step].SetActive(true);
		this.isPlayTuTorial = true;
		this.maskTuto.SetActive(false);
		this.handGo.SetActive(false);
		// Each case only turns controls on; they stay enabled across later steps because only
		// InitTutorial disables them.
		switch (step)
		{
		case 0:
			this.joystick.enabled = true;
			this.handGo.SetActive(true);
			break;
		case 2:
			this.handGo.SetActive(true);
			this.joystick.enabled = true;
			this.btnAttack.enabled = true;
			break;
		case 3:
			this.handGo.SetActive(false);
			this.joystick.enabled = true;
			this.btnAttack.enabled = true;
			this.btnjump.enabled = true;
			this.btnDash.enabled = true;
			break;
		}
		this.lockAllButton.SetActive(true);
	}

	public void EndStepTutorial(int step)
	{
		this.allStepTutorial[step].SetActive(false);
		// The step after the finished one is saved at once, so quitting mid-tutorial resumes
		// there; with four steps, ending step 3 saves 4, which InitTutorial later treats as
		// finished.
		this.currentTuto++;
		PlayerPrefs.SetInt(STEPTUTORIAL_GAMEPLAY, this.currentTuto);
		this.maskTuto.SetActive(false);
		this.handGo.SetActive(false);
		if (this.currentTuto >= this.allStepTutorial.Count)
		{
			this.joystick.enabled = true;
			this.btnAttack.enabled = true;
			this.btnjump.enabled = true;
			this.btnDash.enabled = true;
			this.lockAllButton.SetActive(false);
			this.isPlayTuTorial = false;
			UnityEngine.Object.Destroy(base.gameObject, 0.5f);
			return;
		}
		this.ShowTutorial(this.currentTuto);
	}

	public static TutorialIngame instance;

	public const string STEPTUTORIAL_GAMEPLAY = "STEPTUTORIAL_GAMEPLAY";

	public List<GameObject> allStepTutorial;

	public GameObject maskTuto;

	public GameObject handGo;

	public Canvas joystick;

	public Canvas btnAttack;

	public Canvas btnjump;

	public Canvas btnDash;

	public GameObject lockAllButton;

	private int currentTuto;

	/// <summary>
	/// A step is on screen.
	/// </summary>
	[HideInInspector]
	public bool isPlayTuTorial;
}
