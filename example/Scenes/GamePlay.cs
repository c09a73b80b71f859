// The GamePlay scene (the battle): the camera, the battle controller with its music and blood pool,
// and the battle screen: joystick, buttons and skill slots, HP bars, wave and combo texts, the
// popups' container, the tutorial. The level's map and the hero come from their prefabs.
using System.Linq;
using Com.LuisPedroFonseca.ProCamera2D;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using static Example.Prefabs.Battle;

namespace Example.Scenes
{
    /// <summary>
    /// Static builder for the battle scene. Most objects it creates are stored in fields of the one
    /// Gamecontroller: camera, end gate, music, loading panel, joystick, bars, texts and popup
    /// container.
    /// </summary>
    public static class GamePlay
    {
        public static void Build()
        {
            // The camera is tagged MainCamera, and its ProCamera2D is stored as game.procam. The
            // follow object is a separate GameObject with a smoothing of 0.1.
            var cam = new GameObject("Main Camera", typeof(Camera)) { tag = "MainCamera" };
            Gamecontroller game = new GameObject("GameController") { tag = "GameController" }.AddComponent<Gamecontroller>();
            game.procam = cam.AddComponent<ProCamera2D>();
            new GameObject("FollowCam").AddComponent<PVZ_Camera_FollowCamForInfinite>().smoothing = 0.1f;
            // The end gate is created with KeyEventGeneral and then given an Animator playing
            // "end_gate". game.animEnd holds that Animator.
            game.animEnd = new GameObject("EndGate", typeof(KeyEventGeneral)).AddComponent<Animator>();
            game.animEnd.animFile = "end_gate";
            game._musicgameplay = game.gameObject.AddComponent<MusicControlGameplay>();
            // Music and sound each get their own AudioSource on the controller's object.
            game._musicgameplay.music = game.gameObject.AddComponent<AudioSource>();
            game._musicgameplay.sound = game.gameObject.AddComponent<AudioSource>();
            // Range(1, 2) yields 1 and 2, so the pool holds two entries, Blood1 and Blood2, with 3
            // units of each.
            game.gameObject.AddComponent<ObjectPoolerManager>().unitPooler = Enumerable.Range(1, 2).Select(i => new UnitPooler { unit = Blood("Blood" + i), amount = 3 }).ToArray();
            // The panel is produced through EngineHost.Prefab from the factory. Its LoadingPanel
            // is fetched from the returned object rather than kept from inside the factory.
            game.loadingPanel = EngineHost.Prefab(() => Placeholders.Fill(new GameObject("LoadingPanel", typeof(RectTransform)).AddComponent<LoadingPanel>().gameObject)).GetComponent<LoadingPanel>();

            Transform canvas = new GameObject("Canvas", typeof(RectTransform)).transform;
            // The nesting is Canvas > Joystick > Panel > FixedJoystick. The joystick component
            // goes on the innermost object.
            Transform stick = Ui(Ui(Ui(canvas, "Joystick"), "Panel"), "FixedJoystick");
            game._joystick = stick.gameObject.AddComponent<FixedJoystick>();

            SkillManager skills = Ui(canvas, "Buttons").gameObject.AddComponent<SkillManager>();
            string[] buttons = { "Attack", "Jump", "Dash" };
            for (int i = 0; i < buttons.Length; i++) // pressed and released through the button's EventTrigger
            {
                // The label's parent is the Btn object (BtnAttack, BtnJump or BtnDash). The
                // EventTrigger and Button therefore land on that object, not on its Text child.
                EventTrigger trigger = Example.Ui.Label(Ui(skills.transform, "Btn" + buttons[i]), "Text", buttons[i]).transform.parent.gameObject.AddComponent<EventTrigger>();
                trigger.gameObject.AddComponent<Button>();
                // Down and up both pass the loop index as a persistent argument, stored at this
                // point: Attack sends 0, Jump sends 1, Dash sends 2, to ButtonAttackDown and
                // ButtonAttackUp.
                trigger.triggers.Add(Entry(EventTriggerType.PointerDown, skills.ButtonAttackDown, i));
                trigger.triggers.Add(Entry(EventTriggerType.PointerUp, skills.ButtonAttackUp, i));
            }
            // Each pass appends to skillImage, lockSkill, txtLockSkill, BorderSkill and bgSkill in
            // the same order, so index i names the same slot (Skill1 to Skill3) in every list.
            for (int i = 0; i < 3; i++)
            {
                SkillSlot slot = Ui(skills.transform, "Skill" + (i + 1)).gameObject.AddComponent<SkillSlot>();
                slot._skillmanager = skills;
                skills.skillImage.Add(slot);
                skills.lockSkill = skills.lockSkill.Append(Ui(slot.transform, "Lock").gameObject).ToArray();
                // lockSkill[i] exists here only because the line before appended it in this same
                // pass.
                skills.txtLockSkill = skills.txtLockSkill.Append(Example.Ui.Label(skills.lockSkill[i].transform, "Level", "")).ToArray();
                skills.BorderSkill.Add(Ui(slot.transform, "Border").gameObject);
                skills.bgSkill.Add(Ui(slot.transform, "Bg").gameObject.AddComponent<Image>());
            }

            game.healbarHero = Ui(canvas, "HealthBarHero").gameObject.AddComponent<HealthBar_Herocontrol>();
            game.healbarHero.skillhero = skills;
            // Two sprites for each list, loaded by the Sprites helper.
            game.healbarHero.lstSpriteHero_iconhealbar = Sprites("iconHero", 2);
            game.healbarHero.lstSpriteHero_swap = Sprites("swapHero", 2);
            // Buttons names its object "Btn" plus the name. The Find that follows relies on that
            // to get "BtnSwapHero".
            Buttons(game.healbarHero.transform, "SwapHero");
            game.healbarHero.btnSwapHero = game.healbarHero.transform.Find("BtnSwapHero").gameObject;
            On(game.healbarHero.transform, "SwapHero", game.healbarHero.BtnSelectHero);
            Buttons(canvas, "Pause");
            On(canvas, "Pause", game.BtnPause);
            game.healbar_enemy = Ui(canvas, "HealthBarEnemy").gameObject.AddComponent<HealthBarEnemy>();
            Ui(canvas, "ProgressBar").gameObject.AddComponent<InitProgressBar>();
            game.txtWave = Example.Ui.Label(canvas, "Wave", "");
            // The hits text is created on its own and then parented under Combo without keeping
            // world position. Its DOTweenAnimation sits on the same object.
            game.txtCombohit = new GameObject("Hits", typeof(RectTransform)).AddComponent<TMPro.TextMeshProUGUI>();
            game.txtCombohit.transform.SetParent(Ui(canvas, "Combo"), false);
            game.tweenTexthit = game.txtCombohit.gameObject.AddComponent<DG.Tweening.DOTweenAnimation>();
            game.container_popup = Ui(canvas, "Popups");

            TutorialIngame tuto = Ui(canvas, "Tutorial").gameObject.AddComponent<TutorialIngame>();
            // Six steps are added in order, so allStepTutorial[1] is "Defeat every enemy to clear
            // the stage".
            foreach (string step in new[] { "Move with the joystick", "Defeat every enemy to clear the stage", "Attack", "Jump", "Double jump", "Jump attack" })
                tuto.allStepTutorial.Add(Example.Ui.Label(tuto.transform, "Step", step).gameObject);
            tuto.allStepTutorial[1].AddComponent<Button>().onClick.AddPersistentListener(tuto.EndStepTutorial, 1); // a tap on the hint ends it
        }

        /// <summary>
        /// Builds one EventTrigger entry for event id. It holds a persistent call to call with a
        /// fixed int argument.
        /// </summary>
        static EventTrigger.Entry Entry(EventTriggerType id, UnityAction<int> call, int argument)
        {
            var entry = new EventTrigger.Entry { eventID = id };
            entry.callback.AddPersistentListener(call, argument);
            return entry;
        }

        /// <summary>
        /// Creates an empty UI object under parent. The false keeps its local layout instead of its
        /// world position.
        /// </summary>
        static Transform Ui(Transform parent, string name)
        {
            Transform t = new GameObject(name, typeof(RectTransform)).transform;
            t.SetParent(parent, false);
            return t;
        }

        /// <summary>A pooled blood splash that hides itself when its animation ends.</summary>
        static GameObject Blood(string name)
        {
            // The factory runs through EngineHost.Prefab. The object carries an Animator playing
            // "blood", SetEventFalseGenaral and FixRotation from creation.
            return EngineHost.Prefab(() =>
            {
                var blood = new GameObject(name, typeof(Animator), typeof(SetEventFalseGenaral), typeof(FixRotation));
                blood.GetComponent<Animator>().animFile = "blood";
                return blood;
            });
        }
    }
}
