/*
 * Drives the AFK scene the way a player reaches it: boot, tap to play, open AFK from the menu,
 * then act through clicks and timed waits. Each test checks the saved DataController values and
 * the on-screen text that Play.Show renders. EnterAfk is the shared setup. It can set the hero
 * team and backdate player.beginAfk so that idle rewards are computed when the scene loads. Every
 * test boots fresh, so starting values such as 100 diamonds are those of a new profile.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Security.Tests
{
    public class AfkTests
    {
        /// <summary>A new player opens the AFK battle from the menu, away for hoursAway before.</summary>
        static DataController EnterAfk(double hoursAway = 0, params int[] team)
        {
            Play.Boot();
            Play.Click("TouchToPlay.BtnTouchToPlay");
            Play.Wait(2);
            DataController data = DataController.instance;
            // The team and the backdated start are set before BtnAfk because the scene reads them
            // as it loads. With hoursAway 2, the start lands two hours in the past.
            if (team.Length > 0) data.player.currentHero = team.ToList();
            if (hoursAway > 0) data.player.beginAfk = DateTime.Now.AddHours(-hoursAway);
            Play.Click("MenuController.BtnAfk");
            Play.Wait(2);
            Assert.Equal("Afk", SceneManager.GetActiveScene().name);
            return data;
        }

        [Fact]
        public void EnemiesComeOneAfterAnotherAndDie()
        {
            EnterAfk();
            AfkController afk = Play.Find<AfkController>();
            // Samples once a second for 30 seconds. At most one enemy is ever present, yet at
            // least three die in that time, so enemies arrive in sequence.
            for (int i = 0; i < 30; i++)
            {
                Play.Wait(1);
                Assert.InRange(Play.Find<AfkController>().enemyCouter, 0, 1);
            }
            Assert.True(afk.killCount >= 3);
            // The on-screen kill text must match the controller's killCount.
            Assert.Contains("txtKillAfk: \"" + afk.killCount + "\"", Play.Show("AfkController"));
        }

        [Fact]
        public void AnEnemysLastSwingPlaysToItsEndBeforeItDies()
        {
            EnterAfk();
            EnemyAfkController first = Play.Find<EnemyAfkController>(), enemy = first;
            // Waits frame by frame, up to 1200 frames (20 simulated seconds), for the first enemy
            // to be replaced, so the listeners attach to a new enemy from its start.
            for (int i = 0; i < 1200 && enemy == first; i++)
            {
                Play.Wait(1f / 60);
                enemy = Play.Find<EnemyAfkController>();
            }
            var seen = new List<string>();
            enemy.anim.AnimationState.Start += t => seen.Add("start " + t.Animation.Name);
            enemy.anim.AnimationState.Complete += t => seen.Add("end " + t.Animation.Name);
            // Records every animation start and end until "die" starts, for up to 20 seconds. The
            // entry just before "start die" must be "end attack", so death waits for the swing to
            // finish.
            for (int i = 0; i < 20 && !seen.Contains("start die"); i++) Play.Wait(1);
            Assert.Equal("end attack", seen[seen.IndexOf("start die") - 1]);
        }

        [Fact]
        public void GunnersBulletsExplodeOnTheEnemy()
        {
            // Team [1] puts the gunner in. The loop polls each frame, for up to 10 seconds, for
            // any bullet whose explosion child is active.
            EnterAfk(0, 1);
            bool exploded = false;
            for (int i = 0; i < 600 && !exploded; i++)
            {
                Play.Wait(1f / 60);
                exploded = UnityEngine.Object.FindObjectsOfType<BulletHero2Afk>().Any(b => b.explo.gameObject.activeSelf);
            }
            Assert.True(exploded);
        }

        [Fact]
        public void ClaimPaysTheTimeAwayAndShowsTheHeroLevelUp()
        {
            DataController data = EnterAfk(2);
            double gold = data.player.gold;
            // Two hours away pays 600 gold, which is 300 per hour. timeAfkCalculate2 holds the
            // counted seconds: 7200 / 3600 = 2.
            Assert.Contains("txtGoldAfk: \"600\"", Play.Show("AfkController"));
            Assert.Equal(2, data.player.timeAfkCalculate2 / 3600);
            // The rolls are copied before claiming because the claim empties itemRewardAfk.
            var rolls = data.player.itemRewardAfk.ToList();
            Play.Click("AfkController.BtnClaim");
            Assert.Equal(gold + 600, data.player.gold);
            Assert.Equal(2, data.player.currentLevel);
            Assert.Equal(2, data.saveHero[0].currentLevel);
            Assert.Empty(data.player.itemRewardAfk);
            // Each non-gem roll becomes one saved item across the four inventories. Gem rolls add
            // their indexInData to the starting 100 diamonds.
            Assert.Equal(rolls.Count(r => r.type != AfkController.TYPEGEM), data.saveWeapon.Count + data.saveArmorAndHelm.Count + data.saveRingAndNecklace.Count + data.saveStoneAndKey.Count);
            Assert.Equal(100 + rolls.Where(r => r.type == AfkController.TYPEGEM).Sum(r => r.indexInData), data.player.diamond);
            Assert.Contains("Reward claimed", Play.Show("AfkController"));
            Assert.Contains("txtGoldAfk: \"0\"", Play.Show("AfkController"));
            // Right after the claim the level-up panel's retreat button is disabled. A second
            // later the panel shows the hero at Lv 2.
            Assert.False(Play.Find<AfkController>().levelHeroUpPanel.btnRetreat.interactable);
            Play.Wait(1);
            Assert.Contains("levelText: \"Lv 2\"", Play.Show("LevelHeroUpPanel"));
            Play.Click("LevelHeroUpPanel.CloseMe");
            Play.Click("AfkController.BtnHome");
            Play.Wait(2);
            Assert.Equal("Main", SceneManager.GetActiveScene().name);
        }

        [Fact]
        public void ClaimWithNothingEarnedIsRefused()
        {
            DataController data = EnterAfk();
            double gold = data.player.gold;
            Play.Click("AfkController.BtnClaim");
            // With no time away, the claim shows a refusal and pays nothing.
            Assert.Contains("Nothing to claim yet", Play.Show("AfkController"));
            Assert.Equal(gold, data.player.gold);
        }

        [Fact]
        public void TimeAwayCountsOnlyUpToTheLongestRewardTime()
        {
            DataController data = EnterAfk(20);
            // Twenty hours away is capped at 28800 seconds (8 hours). Gold is therefore 8 × 300 =
            // 2400 rather than 6000, and timeAfkCalculate2 counts the same 8 hours.
            Assert.Equal(28800, data.player.timeAfkCalculate1);
            Assert.Equal(2400, data.player.goldAfk);
            Assert.Equal(8, data.player.timeAfkCalculate2 / 3600);
        }
    }
}
