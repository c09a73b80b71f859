using UnityEngine;
using Xunit;

namespace Security.Tests
{
    public class LoadingTests
    {
        [Fact]
        public void TapToPlayHidesTheButtonAndFillsTheLoadingBar()
        {
            Play.Boot();
            Assert.Contains("Tap to play", Play.Show("TouchToPlay"));

            Play.Click("TouchToPlay.BtnTouchToPlay");
            Assert.DoesNotContain("Tap to play", Play.Show());
            Assert.Equal("btn_click", AudioSource.Played[AudioSource.Played.Count - 1]);

            Play.Wait(1.5f);
            Assert.Contains("100%", Play.Show("LoadingPanel"));
        }
    }
}
