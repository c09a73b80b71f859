/*
 * Lets a UI event play a button sound by index through the shared SoundController instance.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Random = UnityEngine.Random;
public class SoundForButtom : MonoBehaviour
{
	public void PlaySound(int index)
	{
		SoundController.instance.PlaySoundBtn(index);
	}
}
