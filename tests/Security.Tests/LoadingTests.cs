/*
 * Boots the game, checks that a direct loading call leaves the tap prompt showing, then taps
 * through loading into Main and reads the battle tables there. It then moves on to Afk to confirm
 * that a second load replaces the tables instead of adding to them.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Security.Tests
{
    public class LoadingTests
    {
        [Fact]
        public void TapToPlayLoadsTheBattleTablesThenGoesOnToMainAndEachLoadReplacesThem()
        {
            Play.Boot();
            Assert.Contains("Tap to play", Play.Show("TouchToPlay"));
            Play.Click("LoadingPanel.SetProcessPanel", "2"); // no tap calls it
            Assert.Contains("Tap to play", Play.Show("TouchToPlay"));

            Play.Click("TouchToPlay.BtnTouchToPlay");
            Assert.DoesNotContain("Tap to play", Play.Show());
            Assert.Equal("btn_0", AudioSource.Played[AudioSource.Played.Count - 1]);
            Play.Wait(0.5f);
            // Half a second after the tap the loading panel shows a percentage, and one more
            // second reaches Main.
            Assert.Contains("%", Play.Show("LoadingPanel"));

            Play.Wait(1f);
            Assert.Equal("Main", SceneManager.GetActiveScene().name);
            Play.Click("DataController.AddDiamond", "2500");
            // Sending 2500 through AddDiamond by name leaves the balance at 100.
            Assert.Equal(100.0, DataController.instance.player.diamond);
            int turns = DataTableManager.instance.GetData<DataWave>().inforChapter[0].listTurn.Count;
            Assert.Equal(4, DataTableManager.instance.GetData<DataWave_Hard>().inforChapter.Count);
            Assert.Equal((24, 24, 6), (EnemyController.dataEnemy.Count, MinibossController.dataMiniBoss.Count, BossController.dataBoss.Count));
            // The flat enemy index is the first argument times 3 plus the second, so (3, 2) reads
            // row 11.
            Assert.Equal((float)EnemyController.dataEnemy[3 * 3 + 2].Hp, DataTableManager.instance.EnemyTableProperties(3, 2, "Hp_Health"));

            Play.Click("MenuController.BtnAfk");
            Play.Wait(1.5f);
            Assert.Equal("Afk", SceneManager.GetActiveScene().name);
            // Equal turn counts after loading Afk show that the tables were replaced, not
            // appended.
            Assert.Equal(turns, DataTableManager.instance.GetData<DataWave>().inforChapter[0].listTurn.Count);
            Assert.Equal(24, EnemyController.dataEnemy.Count);
        }
    }
}
