/*
 * Plays the first campaign level through the battle UI: menu clicks load the GamePlay scene, and
 * Type feeds console commands (joystick axes, key presses) through Example.Commands. Play.Click
 * and Play.Wait drive the skill buttons and advance simulated time. Win and Die are scripted loops
 * that the victory, level-up, revive and pool tests build on. Hero casts the current hero to
 * Hero1, so tests that use it expect the warrior to be on the field. Assertions read live
 * controller fields, saved DataController values, played audio clips and the text that Play.Show
 * renders.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Security.Tests
{
    public class BattleTests
    {
        /// <summary>A new player plays the campaign's first level (Easy 1-1); team = the save's heroes.</summary>
        static DataController EnterLevel(params int[] team)
        {
            Play.Boot();
            Play.Click("TouchToPlay.BtnTouchToPlay");
            Play.Wait(2);
            // The team is set before Play so the level spawns with it. An empty team keeps the
            // save's heroes.
            if (team.Length > 0) DataController.instance.player.currentHero = team.ToList();
            Play.Click("MenuController.BtnCampain");
            Play.Click("CampainPanel.BtnPlay");
            Play.Wait(2);
            return DataController.instance;
        }

        static void Type(string command) { Example.Commands.Run(command); }

        /// <summary>Turns to the nearest enemy and attacks, again and again, until the level is won.</summary>
        static void Win()
        {
            // Each round turns toward the nearest live enemy, holds attack for 1.5 seconds to
            // chain the combo, then rests 0.5 seconds. The joystick is released at once, so the
            // move mostly turns the hero to face the enemy. The 40-round cap, about 80 seconds,
            // ends the loop even if the level is not won. The 3-second wait afterwards lets the
            // victory panel appear.
            for (int i = 0; i < 40 && Gamecontroller.stategame != StateGame.win; i++)
            {
                // Destroyed entries (Unity null) and enemies already dying are skipped. When none
                // are left, no turn is made.
                Transform enemy = Mapcontroller.instance.allEnemySummon.Where(e => e && !e.isDie).Select(e => e.transform)
                    .OrderBy(e => Mathf.Abs(e.position.x - Herocontroller.instance.transform.position.x)).FirstOrDefault();
                if (enemy) Type(enemy.position.x < Herocontroller.instance.transform.position.x ? "joystick -1 0" : "joystick 1 0");
                Type("joystick 0 0");
                Play.Click("SkillManager.ButtonAttackDown", "0");
                Play.Wait(1.5f);
                Play.Click("SkillManager.ButtonAttackUp", "0");
                Play.Wait(0.5f);
            }
            Play.Wait(3);
        }

        /// <summary>Stands still at 4x speed (Space) until the enemies bring the hero down.</summary>
        static void Die()
        {
            // Space sets the game to 4x speed, as the pause test asserts, so the idle hero goes
            // down sooner. The loop then waits up to 120 simulated seconds for the revive panel.
            Type("key Space");
            for (int i = 0; i < 120 && Play.Find<UI_Revive>() == null; i++) Play.Wait(1);
            Assert.NotNull(Play.Find<UI_Revive>());
        }

        static Hero1 Hero { get { return (Hero1)Herocontroller.instance; } }

        [Fact]
        public void LevelFromCampaignLoadsMapMusicAndHero()
        {
            EnterLevel();
            Assert.Equal("GamePlay", SceneManager.GetActiveScene().name);
            // A fresh level shows wave 1-1, plays the gameplay music and starts the warrior at
            // 200/200 HP. Entering cost 5 of the new profile's 50 stamina, leaving 45.
            Assert.Contains("Wave: \"1-1\"", Play.Show());
            Assert.Contains("music_gameplay", AudioSource.Played);
            Assert.NotNull(Play.Find<Mapcontroller>());
            Assert.Equal(StateGame.GamePlay, Gamecontroller.stategame);
            Assert.Contains("txtTotalhpslot1: \"200/200\"", Play.Show("HealthBar_Herocontrol"));
            Assert.Equal(Vector3.one, Gamecontroller.instance._joystick.transform.parent.localScale);
            Assert.Equal(45, DataController.instance.player.stamina);
            // Any Unity error log is forwarded to analytics as an ERROR_EVENT that carries the
            // message.
            Debug.LogError("boom");
            Assert.Contains(Firebase.Analytics.FirebaseAnalytics.Logged, e => e.StartsWith("ERROR_EVENT") && e.Contains("boom"));
        }

        [Fact]
        public void TheHpTextSettingOffHidesTheHerosHpTextInBattle()
        {
            Play.Boot();
            Play.Click("TouchToPlay.BtnTouchToPlay");
            Play.Wait(2);
            Play.Click("MenuController.BtnSetting");
            // Turning the HP-text toggle off before playing keeps the hero icon on the health bar
            // but drops the HP numbers.
            Play.Click("Toggle.set_isOn", "false");
            Play.Click("SettingPanel.CloseMe");
            Play.Click("MenuController.BtnCampain");
            Play.Click("CampainPanel.BtnPlay");
            Play.Wait(2);
            string shown = Play.Show("HealthBar_Herocontrol");
            Assert.Contains("iconHero1", shown);
            Assert.DoesNotContain("txtTotalhpslot1", shown);
        }

        [Fact]
        public void ClearingBothWavesWinsAndPaysTheLevelsGoldAndDiamonds()
        {
            DataController data = EnterLevel();
            double gold = data.player.gold, diamond = data.player.diamond;
            Gamecontroller.instance._typeMission = TypeMission.Sky;
            Win();
            // Both waves total 10 kills. The win pays 200 gold and 5 diamonds and gives 50 exp to
            // the player and 40 to the hero. It also earns stars 1 and 2 on level 1-1 and unlocks
            // the next level.
            Assert.Equal(10, Gamecontroller.instance._TotalMonsterDie);
            string victory = Play.Show("UI_Victory");
            Assert.Contains("Stage 1-1", victory);
            Assert.Contains("txtCoinX: \"+200\"", victory);
            Assert.Contains("weapon x1", victory);
            Assert.Equal(gold + 200, data.player.gold);
            Assert.Equal(diamond + 5, data.player.diamond);
            Assert.Equal(50, data.player.currentExp);
            Assert.Equal(40, data.saveHero[0].currentExp);
            List<SaveChapter.InfoLevel> levels = data.saveChapter.infoMode[0].infoMap[0].infoLevel;
            Assert.True(levels[0].star1 && levels[0].star2);
            Assert.True(levels[1].unlockLevel);
            // The first three achievements progress to 1, 1 and 4, and 4 of the kills count as
            // normal or skill kills.
            Assert.Equal(new[] { 1, 1, 4 }, data.saveAchievment.Take(3).Select(a => (int)a.currentProcess));
            Assert.Equal(4, Gamecontroller.instance.enemyDieNormal + Gamecontroller.instance.enemyDieSkill);

            // The double-coin video button leaves gold at +200, so it pays nothing here.
            Play.Click("UI_Victory.BtnVideoXcoin");
            Assert.Equal(gold + 200, data.player.gold);
        }

        [Fact]
        public void TwoWinsLevelUpUserThenHeroAndNextPlaysLevelTwo()
        {
            DataController data = EnterLevel();
            Win();
            // Next loads level 1-2 and charges another 5 stamina (50 → 45 → 40). showUnlockPopUp
            // stays 0 until the second win sets it to 2.
            Play.Click("UI_Victory.BtnNext");
            Play.Wait(2);
            Assert.Contains("Wave: \"1-2\"", Play.Show());
            Assert.Equal(40, data.player.stamina);
            Assert.Equal(1, data.player.currentLevelMap);
            Assert.Equal(0, data.player.showUnlockPopUp);
            Win();
            Assert.Equal(2, data.player.showUnlockPopUp);
            // The user level-up popup (Lv.1 → Lv.2) comes first. Only after it is closed does the
            // hero popup show Lv.2 with a first plus line of +6.
            Play.Wait(2);
            string user = Play.Show("UI_Levelupuser");
            Assert.Contains("Old0: \"Lv.1\"", user);
            Assert.Contains("New0: \"Lv.2\"", user);
            Play.Click("UI_Levelupuser.BtnExit");
            string hero = Play.Show("UI_Leveluphero");
            Assert.Contains("txtLevelHero: \"Lv.2\"", hero);
            Assert.Contains("Plus0: \"+6\"", hero);
        }

        [Fact]
        public void JoystickRunsAndTurnsTheHero()
        {
            EnterLevel();
            // One simulated second of running right carries the hero past x = 2 and plays the run
            // sound. Pushing left flips localScale.x to -1 at once, and releasing the stick stops
            // horizontal velocity within 0.1 seconds.
            Type("joystick 1 0");
            Play.Wait(1);
            Assert.True(Hero.transform.position.x > 2f);
            Assert.Contains("hero1_run", AudioSource.Played);
            Type("joystick -1 0");
            Assert.Equal(-1f, Hero.transform.localScale.x);
            Type("joystick 0 0");
            Play.Wait(0.1f);
            Assert.Equal(0f, Hero.ri2d.velocity.x);
        }

        [Fact]
        public void ButtonsComboJumpTwiceAndDashOncePerCooldown()
        {
            EnterLevel();
            // Holding attack (button 0) for 1.5 seconds reaches the third combo hit. 1.5 seconds
            // after release, the combo index is back to 0.
            Play.Click("SkillManager.ButtonAttackDown", "0");
            Play.Wait(1.5f);
            Play.Click("SkillManager.ButtonAttackUp", "0");
            Assert.Contains("hero1_atk3", AudioSource.Played);
            Play.Wait(1.5f);
            Assert.Equal(0, Hero.indexAttack);

            // Three jump presses in a row give only two jumps, and three seconds later the hero
            // has landed.
            for (int i = 0; i < 3; i++) Play.Click("SkillManager.ButtonAttackDown", "1");
            Assert.Equal(2, Hero.numberJump);
            Play.Wait(3);
            Assert.False(Hero.isJump);

            // A second dash 0.5 seconds after the first is ignored, while one 1.7 seconds after it
            // goes through. The dash cooldown therefore ends between those two times.
            Play.Click("SkillManager.ButtonAttackDown", "2");
            Play.Wait(0.5f);
            Play.Click("SkillManager.ButtonAttackDown", "2");
            Assert.Equal(1, Gamecontroller.instance.numberUseFlash);
            Play.Wait(1.2f);
            Play.Click("SkillManager.ButtonAttackDown", "2");
            Assert.Equal(2, Gamecontroller.instance.numberUseFlash);
        }

        [Fact]
        public void SkillSlotCastsThenCoolsDownAndLockedSlotsRefuse()
        {
            EnterLevel();
            SkillManager skills = Play.Find<SkillManager>();
            // The first slot casts and shows a 5-second cooldown. A press 1.5 seconds in is
            // ignored, and pressing the locked slot 1 does not count a cast either.
            Play.Click("SkillSlot.OnPointerDown");
            Assert.True(Hero.isSkill);
            Assert.Equal("5", skills.skillImage[0].txtCooldown.text);
            Play.Wait(1.5f);
            Play.Click("SkillSlot.OnPointerDown");
            Assert.Equal(1, Gamecontroller.instance.numberUseSkill);
            skills.skillImage[1].OnPointerDown(null);
            Assert.Equal(1, Gamecontroller.instance.numberUseSkill);
            Assert.Contains("Level: \"Lv.3\"", Play.Show("SkillManager"));
            // After 5.5 seconds in total the cooldown mask is empty and the slot casts again.
            Play.Wait(4);
            Assert.Equal(0f, skills.skillImage[0].maskImage.fillAmount);
            Play.Click("SkillSlot.OnPointerDown");
            Assert.Equal(2, Gamecontroller.instance.numberUseSkill);
        }

        [Fact]
        public void GunnerShootsAndItsRocketsFlyTheirPaths()
        {
            // Team [1] makes the gunner both Hero2.hero2 and the active hero. Pressing attack
            // fires a bullet at once, and holding it for 4 seconds builds a combo.
            DataController data = EnterLevel(1);
            Hero2 gunner = Hero2.hero2;
            Assert.Same(gunner, Herocontroller.instance);
            Play.Click("SkillManager.ButtonAttackDown", "0");
            Assert.NotNull(Play.Find<BulletHero2>());
            Play.Wait(4);
            Play.Click("SkillManager.ButtonAttackUp", "0");
            Assert.NotEqual("", Gamecontroller.instance.txtCombohit.text);

            // Gunner skill 1 is unlocked in the save and refreshed on the health bar before
            // casting. The first rocket activates and has moved 0.15 seconds later.
            data.saveSkill[1].infoSaveSkill[1].unlock = true;
            Gamecontroller.instance.healbarHero.skillhero.CheckUnlockSkill(1);
            Vector3 start = gunner.rockets[0].transform.position;
            Play.Find<SkillManager>().skillImage[1].OnPointerDown(null);
            Assert.True(gunner.rockets[0].gameObject.activeSelf);
            Play.Wait(0.15f);
            Assert.NotEqual(start, gunner.rockets[0].transform.position);
            Assert.Contains("hero2_skill2", AudioSource.Played);

            // The third rocket path is turned to 120°. Each cast, spaced 8 seconds apart to clear
            // the cooldown, leaves that rocket's localScale.y at -1, and it stays -1 on the second
            // cast too.
            gunner.pathRockets[2].transform.localEulerAngles = new Vector3(0f, 0f, 120f);
            for (int i = 0; i < 2; i++)
            {
                Play.Wait(8);
                Play.Find<SkillManager>().skillImage[1].OnPointerDown(null);
                Assert.Equal(-1f, gunner.rockets[2].rocket.transform.localScale.y);
            }
        }

        [Fact]
        public void EnemyHitsKillTheHeroThenReviveForDiamondsThenDefeat()
        {
            DataController data = EnterLevel();
            // Idling at 4x speed lets the enemies drain the hero to 0/200.
            Die();
            Assert.Contains("txtTotalhpslot1: \"0/200\"", Play.Show("HealthBar_Herocontrol"));
            Play.Click("UI_Revive.BtnReviveHero", "1");
            // With only 5 diamonds, the diamond revive (option 0) shows "Not enough". With 100 it
            // revives at full 200 HP for 10 diamonds and returns to GamePlay.
            data.player.diamond = 5;
            Play.Click("UI_Revive.BtnReviveHero", "0");
            Assert.Contains("Not enough", Play.Show("UI_Revive"));
            data.player.diamond = 100;
            Play.Click("UI_Revive.BtnReviveHero", "0");
            Assert.Null(Play.Find<UI_Revive>());
            Assert.Equal(90, data.player.diamond);
            Assert.Equal(StateGame.GamePlay, Gamecontroller.stategame);
            Assert.Contains("txtTotalhpslot1: \"200/200\"", Play.Show("HealthBar_Herocontrol"));

            Die();
            // Left alone for 6 seconds on the second death, the revive panel gives way to the
            // defeat panel for Stage 1-1, with the defeat sound.
            Assert.Contains("Revive", Play.Show("UI_Revive"));
            Play.Wait(6);
            Assert.Contains("Fail(Clone)/currentStage: \"Stage 1-1\"", Play.Show());
            Assert.Contains("defeat_sound", AudioSource.Played);
            // Replay charges 5 more stamina (50 → 45 → 40) and removes the defeat panel. Pausing
            // and choosing Home returns to the Main scene.
            Play.Click("UI_Defeat.BtnReplay");
            Play.Wait(2);
            Assert.Equal(40, data.player.stamina);
            Assert.Null(Play.Find<UI_Defeat>());
            Play.Click("Gamecontroller.BtnPause");
            Play.Click("UI_Pause.BtnHome");
            Play.Wait(2);
            Assert.Equal("Main", SceneManager.GetActiveScene().name);
        }

        [Fact]
        public void SwapPutsTheOtherHeroInThenWaitsItsCooldown()
        {
            // Team [0, 1] gives a second hero to swap in. Moving first makes the position check
            // meaningful: the gunner appears at the warrior's x to one decimal place, and the
            // warrior is hidden.
            EnterLevel(0, 1);
            Hero1 first = Hero;
            Type("joystick 1 0");
            Play.Wait(0.5f);
            Type("joystick 0 0");
            Play.Click("HealthBar_Herocontrol.BtnSelectHero");
            Play.Wait(0.5f);
            Assert.Same(Hero2.hero2, Herocontroller.instance);
            Assert.False(first.gameObject.activeSelf);
            Assert.Equal(first.transform.position.x, Hero2.hero2.transform.position.x, 1);
            // Swapping starts a 5-second countdown. A swap during it is ignored, one after it
            // brings the warrior back, and both swaps are counted.
            Assert.Contains("txtCountdown: \"5\"", Play.Show("HealthBar_Herocontrol"));
            Play.Click("HealthBar_Herocontrol.BtnSelectHero");
            Assert.Same(Hero2.hero2, Herocontroller.instance);
            Play.Wait(5);
            Play.Click("HealthBar_Herocontrol.BtnSelectHero");
            Assert.Same(first, Herocontroller.instance);
            Assert.Equal(2, Gamecontroller.instance.numberSwaphero);
        }

        [Fact]
        public void PauseStopsTimeSetsVolumesAndSpeedKeysNeedPlay()
        {
            DataController data = EnterLevel();
            // Space sets 4x speed and R resets to 1x. Pausing sets timeScale to 0 and shows the
            // level's quest at 0/1.
            Type("key Space");
            Assert.Equal(4f, Time.timeScale);
            Type("key R");
            Assert.Equal(1f, Time.timeScale);
            Play.Click("Gamecontroller.BtnPause");
            Assert.Equal(0f, Time.timeScale);
            Assert.Contains("Quest0: \"Defeat enemies 0/1\"", Play.Show("UI_Pause"));
            // The two sliders write player.music and player.sound, and the music volume follows at
            // once. Resume restores 1x and closes the pause panel.
            Play.Click("Slider#0.set_value", "0.5");
            Play.Click("Slider#1.set_value", "0.4");
            Assert.Equal(0.5, data.player.music);
            Assert.Equal(0.4, data.player.sound, 3);
            Assert.Equal(0.5f, Gamecontroller.instance._musicgameplay.music.volume);
            Play.Click("UI_Pause.BtnResume");
            Assert.Equal(1f, Time.timeScale);
            Assert.Null(Play.Find<UI_Pause>());
            Play.Click("Gamecontroller.BtnPause");
            // Restart reloads the level for another 5 stamina, and the 0.5 music volume carries
            // over into the reloaded level.
            Play.Click("UI_Pause.BtnRestart");
            Play.Wait(2);
            Assert.Equal(40, data.player.stamina);
            Assert.Equal(0.5f, Gamecontroller.instance._musicgameplay.music.volume);
        }

        [Fact]
        public void ComboCountsHitsAndRunsOut()
        {
            EnterLevel();
            // After a 2-second wait, a 2-second attack hold lands hits and shows the combo counter
            // at full scale.
            Play.Wait(2);
            Play.Click("SkillManager.ButtonAttackDown", "0");
            Play.Wait(2);
            Play.Click("SkillManager.ButtonAttackUp", "0");
            Gamecontroller game = Gamecontroller.instance;
            Assert.NotEqual("", game.txtCombohit.text);
            Assert.Equal(Vector3.one, game.txtCombohit.transform.parent.localScale);
            // Three seconds without hits shrink the counter to zero scale. The level's second
            // quest records the final combo count.
            Play.Wait(3);
            Assert.Equal(Vector3.zero, game.txtCombohit.transform.parent.localScale);
            Assert.Equal(int.Parse(game.txtCombohit.text), game.GetQuestLevel().infoQuest[1].currentNumber);
        }

        [Fact]
        public void TutorialStepsAdvanceOnTheirActionsAndTheStepIsSaved()
        {
            EnterLevel();
            // Each tutorial step advances only on its own action: a joystick move, then ending
            // step 1 plus an attack, then jumps. The saved PlayerPrefs step is 4 after the first
            // jump and 6 after the jump attack.
            Assert.Contains("Move with the joystick", Play.Show("TutorialIngame"));
            Type("joystick 1 0");
            Type("joystick 0 0");
            Assert.Contains("Defeat every enemy", Play.Show("TutorialIngame"));
            Play.Click("TutorialIngame.EndStepTutorial", "1");
            Play.Click("SkillManager.ButtonAttackDown", "0");
            Play.Click("SkillManager.ButtonAttackUp", "0");
            Assert.Contains("Jump", Play.Show("TutorialIngame"));
            Play.Wait(1);
            Play.Click("SkillManager.ButtonAttackDown", "1");
            Play.Wait(0.2f);
            Assert.Equal(4, PlayerPrefs.GetInt(TutorialIngame.STEPTUTORIAL_GAMEPLAY));
            Play.Click("SkillManager.ButtonAttackDown", "1");
            Play.Wait(0.2f);
            Assert.Contains("Jump attack", Play.Show("TutorialIngame"));
            Play.Click("SkillManager.ButtonAttackDown", "0");
            Play.Wait(1);
            Assert.Equal(6, PlayerPrefs.GetInt(TutorialIngame.STEPTUTORIAL_GAMEPLAY));
            Play.Click("Gamecontroller.BtnPause");
            // Restarting after these steps are saved reloads the level without the tutorial.
            Play.Click("UI_Pause.BtnRestart");
            Play.Wait(2);
            Assert.Null(Play.Find<TutorialIngame>());
        }

        [Fact]
        public void AHeroThatJumpsAndDashesIntoTheEnemiesLandsAndAttacksOnTheGroundAgain()
        {
            EnterLevel();
            Play.Wait(2);
            // A dash while running right counts as a dash attack. After the later jump and dash,
            // the hero must be on the ground 2 seconds after the stick is released.
            Type("joystick 1 0");
            Play.Click("SkillManager.ButtonAttackDown", "2");
            Play.Wait(0.2f);
            Assert.Equal(1, Gamecontroller.instance.numberUseFlashattack);
            Play.Wait(1);
            Play.Click("SkillManager.ButtonAttackDown", "1");
            Play.Wait(0.2f);
            Play.Click("SkillManager.ButtonAttackDown", "2");
            Play.Wait(0.5f);
            Type("joystick 0 0");
            Play.Wait(2);
            Assert.False(Hero.isJump);
            // Only sounds played after this point are searched, so an earlier atk1 cannot satisfy
            // the check. A fresh first hit shows that ground attacks work again.
            int sounds = AudioSource.Played.Count;
            Play.Click("SkillManager.ButtonAttackDown", "0");
            Play.Wait(0.3f);
            Assert.Contains("hero1_atk1", AudioSource.Played.Skip(sounds));
        }

        [Fact]
        public void BloodOfEveryHitComesFromThePoolAndHidesAgain()
        {
            EnterLevel();
            // The death leaves more than 6 hero hits, yet the pools hold 6 objects in total, all
            // hidden a second later. Blood effects are therefore reused rather than created per
            // hit.
            Die();
            Play.Wait(1);
            ObjectPoolerManager pool = ObjectPoolerManager.Instance;
            Assert.True(Gamecontroller.instance.totalHitHero > 6);
            Assert.Equal(6, pool.listPooler.Sum(p => p.pooledObjects.Count));
            Assert.DoesNotContain(pool.listPooler.SelectMany(p => p.pooledObjects), u => u.activeSelf);
            // A unit spawned from pool 0 is found as its active object. A rotation forced to 90°
            // is back to identity within 0.1 seconds.
            pool.SpawnUnit(0, Vector2.zero);
            GameObject blood = pool.listPooler[0].pooledObjects.First(u => u.activeSelf);
            blood.transform.rotation = Quaternion.Euler(0f, 0f, 90f);
            Play.Wait(0.1f);
            Assert.Equal(Quaternion.identity, blood.transform.rotation);
        }
    }
}
