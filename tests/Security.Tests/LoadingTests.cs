using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Security.Tests
{
    public class LoadingTests
    {
        [Fact]
        public void TapToPlayLoadsTheBattleTablesThenGoesOnToMain()
        {
            Play.Boot();
            Assert.Contains("Tap to play", Play.Show("TouchToPlay"));

            Play.Click("TouchToPlay.BtnTouchToPlay");
            Assert.DoesNotContain("Tap to play", Play.Show());
            Assert.Equal("btn_0", AudioSource.Played[AudioSource.Played.Count - 1]);
            Play.Wait(0.5f);
            Assert.Contains("%", Play.Show("LoadingPanel"));

            Play.Wait(1f);
            Assert.Equal("Main", SceneManager.GetActiveScene().name);
            Assert.NotEmpty(EnemyController.dataEnemy);
            Assert.NotEmpty(BossController.dataBoss);
        }
    }
}
