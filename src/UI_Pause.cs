/*
 * Pauses the game: OnEnable loads the saved volumes into the sliders, fills in the quest lines and
 * sets the time scale to 0. Each slider change applies its volume and saves the player data.
 * Resume restores time scale 1 and destroys the popup.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UI_Pause : MonoBehaviour
{
    public Animator anim;

    public Slider slMusic;

    public Slider slSound;

    public TextNeedTranslate[] txtQuest;

    private bool showBlood;

    private bool showDamage;

    [HideInInspector]
    public DataController _datacontrol;

    [HideInInspector]
    public Gamecontroller _gamecontrol;

    /// <summary>
    /// Shows the saved volumes and the level quests with their progress, and stops the game.
    /// </summary>
    private void OnEnable()
    {
        _datacontrol = DataController.instance;
        _gamecontrol = Gamecontroller.instance;
        slMusic.value = (float)_datacontrol.player.music;
        slSound.value = (float)_datacontrol.player.sound;
        QuestLevel quest = _gamecontrol.GetQuestLevel();
        // Fills only as many lines as both the texts and the quests hold; any extra text lines
        // keep what they had.
        for (int i = 0; i < txtQuest.Length && i < quest.infoQuest.Count; i++)
        {
            txtQuest[i].ChangeMyKey("Quest" + quest.infoQuest[i].type);
            // With 3 of 5 done, the line reads the translated key followed by " 3/5".
            txtQuest[i].numberNeed = " " + quest.infoQuest[i].currentNumber + "/" + quest.infoQuest[i].maxNumber;
        }
        SetTimeScale(0);
    }

    private void Start()
    {
    }

    private void Update()
    {
    }

    public void SlMusic()
    {
        _datacontrol.player.music = slMusic.value;
        _gamecontrol._musicgameplay.ControlMusic(slMusic.value);
        SoundController.instance.Setting();
        // Saves on every value change, so dragging a slider saves many times.
        _datacontrol.SaveData(DataParam.PLAYER);
    }

    public void SlSound()
    {
        _datacontrol.player.sound = slSound.value;
        _gamecontrol._musicgameplay.ControlSound(slSound.value);
        SoundController.instance.Setting();
        _datacontrol.SaveData(DataParam.PLAYER);
    }

    public void BtnHome()
    {
        _gamecontrol.GoHome();
    }

    public void BtnRestart()
    {
        _gamecontrol.PlayLevel();
    }

    public void BtnResume()
    {
        SetTimeScale(1);
        Destroy(gameObject);
    }

    public void SetTimeScale(int typeTimescale)
    {
        // 0 stops scaled time and 1 restores it.
        Time.timeScale = typeTimescale;
    }
}
