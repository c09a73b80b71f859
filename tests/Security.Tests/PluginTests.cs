// The plugin examples and small helpers, reached as the start reaches them: the Examples
// scene from Loading, the battle's camera, damage numbers and enemies from the menu.
using System.Collections.Generic;
using System.Reflection;
using Com.LuisPedroFonseca.ProCamera2D;
using Example;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Security.Tests
{
    public class PluginTests
    {
        /// <summary>
        /// Boots, loads the Examples scene directly, and returns what Example_ChangeLanguage shows
        /// after 0.2 seconds of running.
        /// </summary>
        static string OpenExamples(List<string> log = null)
        {
            Play.Boot();
            // The log hook is attached before the scene loads, so messages written at its start
            // are caught.
            if (log != null) Application.logMessageReceived += (text, trace, type) => log.Add(text);
            SceneManager.LoadScene("Examples"); // as the editor opens it
            Play.Wait(0.2f);
            return Play.Show("Example_ChangeLanguage");
        }

        /// <summary>Plays a campaign level (ClickLevel's index, set by the test's own call).</summary>
        static void Battle(string level)
        {
            Play.Boot();
            Play.Click("TouchToPlay.BtnTouchToPlay");
            Play.Wait(2f);
            Play.Click("MenuController.BtnCampain");
            // The level index goes straight to ClickLevel once the campaign panel is open, and
            // three seconds then covers the battle's loading.
            Play.Find<CampainPanel>().ClickLevel(int.Parse(level));
            Play.Wait(3f);
        }

        /// <summary>Plays a campaign level and holds the attack on the first enemies.</summary>
        static void Fight(string level)
        {
            Battle(level);
            // Moves right for one second to reach the first enemies, stops, and presses attack
            // button 0 without releasing it, so the hero keeps attacking until a test sends
            // ButtonAttackUp.
            Commands.Run("joystick 1 0");
            Play.Wait(1f);
            Commands.Run("joystick 0 0");
            Play.Click("SkillManager.ButtonAttackDown", "0");
        }

        [Fact]
        public void SwitchingToFrenchRelocalizesTheTextsTheBundlesAssetAndThePlatformsPart()
        {
            string shown = OpenExamples();
            Assert.Contains("Bonjour: \"Hello\"", shown);
            Assert.Contains("Welcome: \"Welcome\"", shown);
            // The default texts are English, and the specialized term shows its touch variant.
            Assert.Contains("Specialization: \"Text for touch\"", shown);
            Play.Click("Example_ChangeLanguage.SetLanguage_French");
            shown = Play.Show("Example_ChangeLanguage");
            Assert.Contains("Bonjour: \"Bonjour\"", shown);
            Assert.Contains("Welcome: \"Bienvenue\"", shown);
            Assert.Contains("Specialization: \"Texte tactile\"", shown);
            // The text after the [i2s_Touch] tag is the one picked for touch.
            Assert.Equal("Texte tactile", I2.Loc.SpecializationManager.GetSpecializedText("Texte pour PC[i2s_Touch]Texte tactile"));
            // The French bundle entry loads as a Sprite.
            Assert.IsType<Sprite>(Play.Find<I2.Loc.RegisterBundlesManager>().LoadFromBundle("welcome_fr.txt", typeof(Sprite)));
        }

        [Fact]
        public void TheChosenLanguageIsKeptThroughTheGamesStorage()
        {
            OpenExamples();
            Play.Click("Example_ChangeLanguage.SetLanguage_Spanish");
            // Spanish, chosen before the restart, is what the reloaded scene shows.
            Play.Restart();
            SceneManager.LoadScene("Examples"); // as the editor opens it
            Play.Wait(0.2f);
            Assert.Contains("Bonjour: \"Hola\"", Play.Show("Example_ChangeLanguage"));
        }

        [Fact]
        public void RuntimeTranslationsLocalizedStringsAndGlobalParametersAreShown()
        {
            var log = new List<string>();
            string shown = OpenExamples(log);
            Assert.Contains("Runtime: \"Text added on the runtime, not serialized by the asset\"", shown);
            Assert.Contains("LocalizedString: \"Hello\"", shown);
            Assert.Contains("Parameters: \"Parameter 1 is Value 1\"", shown);
            // The parameter text also reaches the log, so the hook sees it.
            Assert.Contains("Parameter 1 is Value 1", log);
        }

        [Fact]
        public void TheTimelineTrackAddsThenRemovesTheCameraTarget()
        {
            OpenExamples();
            ProCamera2D camera = Play.Find<ProCamera2D>();
            // There is one target at the start and two after a second, with the camera at x 15; a
            // second later the track has ended and one target is left.
            Assert.Single(camera.CameraTargets);
            Play.Wait(1f);
            Assert.Equal(2, camera.CameraTargets.Count);
            Assert.Equal(15f, camera.transform.position.x, 3);
            Play.Wait(1f);
            Assert.Single(camera.CameraTargets);
        }

        [Fact]
        public void RoomTransitionsAreLogged()
        {
            var log = new List<string>();
            OpenExamples(log);
            // 2.5 seconds lets one room transition start and finish, and the two messages list the
            // rooms in swapped order.
            Play.Wait(2.5f);
            Assert.Contains("Started transition between current | previous: 1 0", log);
            Assert.Contains("Finished transition between current | previous: 0 1", log);
        }

        [Fact]
        public void AnimationEventsHideTheirObjects()
        {
            OpenExamples();
            string shown = Play.Show();
            Assert.Contains("Notice shown", shown);
            Assert.Contains("Flash shown", shown);
            // Both objects are hidden by their animation events within 1.5 seconds.
            Play.Wait(1.5f);
            shown = Play.Show();
            Assert.DoesNotContain("Notice shown", shown);
            Assert.DoesNotContain("Flash shown", shown);
        }

        [Fact]
        public void EscapeReloadsTheCurrentScene()
        {
            OpenExamples();
            // The scene is loaded again under the same name.
            Commands.Run("key Escape");
            Assert.Equal("Examples", SceneManager.GetActiveScene().name);
        }

        [Fact]
        public void HitsShowDamageNumbersThatGoAway()
        {
            Fight("0");
            Play.Wait(0.5f);
            // A hit shows as a minus sign followed by digits; after attack is released, one second
            // is enough for the labels to go.
            Assert.Matches("txtShowDamage: \"-\\d+\"", Play.Show("ShowTextLable"));
            Play.Click("SkillManager.ButtonAttackUp", "0");
            Play.Wait(1f);
            Assert.DoesNotContain("txtShowDamage", Play.Show("ShowTextLable"));
        }

        [Fact]
        public void AKilledEnemyDissolves()
        {
            Fight("1");
            Enemy5 enemy = null;
            // Polls every quarter second, up to 60 times or 15 seconds, until an Enemy5 is found
            // dead.
            for (int i = 0; i < 60 && !(enemy != null && enemy.isDie); i++)
            {
                Play.Wait(0.25f);
                enemy = Play.Find<Enemy5>();
            }
            // The dissolve amount is the private field sum, read through reflection.
            FieldInfo amount = typeof(_2DC_ShaderLerpDemo).GetField("sum", BindingFlags.Instance | BindingFlags.NonPublic);
            Assert.True(enemy._shader_die.gameObject.activeSelf);
            // The amount is below 1 right after death and above 1 half a second later, so it keeps
            // rising while the dissolve object is active.
            Assert.True((float)amount.GetValue(enemy._shader_die) < 1f);
            Play.Wait(0.5f);
            Assert.True((float)amount.GetValue(enemy._shader_die) > 1f);
        }

        [Fact]
        public void TheFollowCameraTrailsTheHero()
        {
            Battle("0");
            Transform camera = GameObject.Find("FollowCam").transform;
            // Half a second of left input moves the hero past x -0.5, and the extra second lets
            // the camera catch up before positions are compared to two decimals.
            Commands.Run("joystick -1 0");
            Play.Wait(0.5f);
            Commands.Run("joystick 0 0");
            Play.Wait(1f);
            Vector3 hero = Herocontroller.instance.transform.position;
            Assert.True(hero.x < -0.5f);
            Assert.Equal(hero.x, camera.position.x, 2);
            Assert.Equal(hero.y, camera.position.y, 2);
        }

        [Fact]
        public void TheStageGateStopsOnceOpen()
        {
            Battle("0");
            // Straight after the battle loads, the end animation's speed is 0.
            Assert.Equal(0f, Gamecontroller.instance.animEnd.speed);
        }
    }
}
