// The prefabs the battle code loads by path: the level maps with their spawners, the two heroes
// with their hit boxes, the in-battle popups and the effects.
using System;
using System.Linq;
using System.Reflection;
using Spine.Unity;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Example.Prefabs
{
    /// <summary>
    /// Builds the battle objects in code and registers each under its load path with Game.Prefab:
    /// two level maps from one factory, the two heroes, six popups and two effects. The helpers
    /// share one pattern: Child makes a child at a local position (with a RectTransform under UI
    /// parents), Box turns that child into a disabled trigger, and Buttons plus On create and wire
    /// children named "Btn" plus a word. Popup always builds its buttons before its set-up action
    /// runs, because On finds each button by name. Heroes start from Body, which adds the shared
    /// components and fills hit-box fields by reflection; each hero then adds its own parts.
    /// </summary>
    public static class Battle
    {
        /// <summary>
        /// Only pairs paths with factories; both map paths use the same Map factory, so the two
        /// levels are built alike.
        /// </summary>
        public static void Register()
        {
            Game.Prefab("mapforlevel/mapLevel1", Map);
            Game.Prefab("mapforlevel/mapLevel2", Map);
            Game.Prefab("hero/Hero1", Hero1);
            Game.Prefab("hero/Hero2", Hero2);
            Game.Prefab("UI/Ingame/Pause", () => Popup<UI_Pause>("Pause", p =>
            {
                // Two translated quest labels, Quest0 and Quest1, sit directly under the popup.
                p.txtQuest = Enumerable.Range(0, 2).Select(i => Translated(p.transform, "Quest" + i)).ToArray();
                p.slMusic = Child(p.transform, "SlMusic", Vector2.zero).gameObject.AddComponent<Slider>();
                // The slider's value change is stored as a persistent listener on the popup's
                // matching method; the sound slider below follows the same steps.
                p.slMusic.onValueChanged.AddPersistentListener(p.SlMusic);
                p.slSound = Child(p.transform, "SlSound", Vector2.zero).gameObject.AddComponent<Slider>();
                p.slSound.onValueChanged.AddPersistentListener(p.SlSound);
                // Each name here must match the first word of a label given to Popup, since On
                // looks up "Btn" + name.
                On(p.transform, "Home", p.BtnHome);
                On(p.transform, "Restart", p.BtnRestart);
                On(p.transform, "Resume", p.BtnResume);
            }, "Home", "Restart", "Resume"));
            Game.Prefab("UI/Ingame/Victory", Victory);
            Game.Prefab("UI/Ingame/Fail", () => Popup<UI_Defeat>("Fail", p =>
            {
                On(p.transform, "Replay", p.BtnReplay);
                On(p.transform, "Home", p.BtnHome);
                On(p.transform, "Fuse", p.BtnFuse);
                // The label "Upgrade skill" made the child "BtnUpgrade", so only the first word is
                // used here.
                On(p.transform, "Upgrade", p.BtnUpgradeSkil);
                On(p.transform, "Shop", p.BtnShop);
                On(p.transform, "Chest", p.BtnChest);
            }, "Replay", "Home", "Fuse", "Upgrade skill", "Shop", "Chest"));
            Game.Prefab("UI/Ingame/Revive", () => Popup<UI_Revive>("Revive", p =>
            {
                // Both revive buttons call one method; the stored argument, 0 for diamonds and 1
                // for video, tells the choices apart.
                On(p.transform, "Diamonds", p.BtnReviveHero, 0);
                On(p.transform, "Video", p.BtnReviveHero, 1);
                On(p.transform, "Exit", p.BtnExit);
            }, "Diamonds", "Video", "Exit"));
            Game.Prefab("UI/Ingame/LevelUpUser", () => Popup<UI_Levelupuser>("LevelUpUser", p =>
            {
                // Two old and two new value labels: Old0, Old1, New0, New1.
                p.txtIndexOriginal = Texts(p.transform, "Old", 2);
                p.txtIndexPlus = Texts(p.transform, "New", 2);
                // BtnExit already exists because Popup built the "Exit" button before running this
                // action.
                p.btnExit = p.transform.Find("BtnExit").gameObject;
                On(p.transform, "Exit", p.BtnExit);
            }, "Exit"));
            Game.Prefab("UI/Ingame/LevelUpHero", () => Popup<UI_Leveluphero>("LevelUpHero", p =>
            {
                // Two blank sprites named hero1 and hero2.
                p.iconHero = Sprites("hero", 2);
                // Five label pairs: Old0 to Old4 and Plus0 to Plus4.
                p.txtIndexOriginal = Texts(p.transform, "Old", 5);
                p.txtIndexPlus = Texts(p.transform, "Plus", 5);
                p.btnExit = p.transform.Find("BtnExit").gameObject;
                On(p.transform, "Exit", p.BtnExit);
            }, "Exit"));
            // An empty object with no components.
            Game.Prefab("effects/SwapHero", () => new GameObject("SwapHero"));
            Game.Prefab("effects/TextDamage", () =>
            {
                // The Animator is passed to the constructor so that GetComponent on the next line
                // finds it.
                var text = new GameObject("TextDamage", typeof(Animator)).AddComponent<ShowTextLable>();
                text.animText = text.GetComponent<Animator>();
                text.animText.animFile = "text_damage";
                return text.gameObject;
            });
        }

        /// <summary>A level's map: ground, the hero's point, one spawn point per wave and the spawner
        /// template every level row of the map uses (children "0", "1" are the enemies' places).</summary>
        static GameObject Map()
        {
            var map = new GameObject("Map").AddComponent<Mapcontroller>();
            // A 60 by 1 ground box centred 0.5 below the origin, so its top edge lies at y = 0;
            // Box makes triggers that start off, so the next two lines turn it back into an
            // enabled solid collider.
            BoxCollider2D ground = Box(map.transform, "Ground", "Ground", new Vector2(60f, 1f), new Vector2(0f, -0.5f));
            ground.isTrigger = false;
            ground.enabled = true;
            // The hero's point is one unit above the top of the ground.
            map.targetHero = Child(map.transform, "HeroPoint", new Vector2(0f, 1f));
            var spawner = Child(map.transform, "SpawnEnemy", Vector2.zero).gameObject.AddComponent<SpawnEnemy>();
            // The template stays disabled and locked, and it serves only as the shared reference
            // for the level rows below.
            spawner.enabled = false;
            spawner._isLockSpawn = true;
            Child(spawner.transform, "0", Vector2.zero);
            Child(spawner.transform, "1", new Vector2(2f, 0f));
            // Wave1 is 6 units right and Wave2 is 8 units left of the origin, both one unit up.
            Transform[] points = { Child(map.transform, "Wave1", new Vector2(6f, 1f)), Child(map.transform, "Wave2", new Vector2(-8f, 1f)) };
            SetCheckPoint check = map.gameObject.AddComponent<SetCheckPoint>();
            // The checkpoint runs from the hero's point to Wave2, the last entry of points.
            check.start = map.targetHero;
            check.end = points[1];
            // All three difficulties share the same two points.
            map.point_easy.AddRange(points);
            map.point_normal.AddRange(points);
            map.point_hard.AddRange(points);
            // Four rows per difficulty, all pointing to the one spawner instance, so a change to
            // that spawner reaches all twelve rows.
            for (int level = 0; level < 4; level++)
            {
                map.spawn_easy.Add(spawner);
                map.spawn_normal.Add(spawner);
                map.spawn_hard.Add(spawner);
            }
            return map.gameObject;
        }

        static T Body<T>(string name, string anim) where T : Herocontroller
        {
            // Rigidbody2D, Animator and SkeletonMecanim are added with the object, so the hero
            // factories can fetch them with GetComponent.
            var root = new GameObject(name, typeof(Rigidbody2D), typeof(Animator), typeof(SkeletonMecanim)) { tag = "Hero" };
            root.AddComponent<BoxCollider2D>().size = new Vector2(1f, 2f);
            root.GetComponent<Animator>().animFile = anim;
            T hero = root.AddComponent<T>();
            // GetFields without flags returns only public fields, and the filter keeps those typed
            // exactly BoxCollider2D. Each one gets a disabled 3 by 2 trigger placed 2 units ahead
            // and named after the field; a field named x gives the child Skill_x.
            foreach (FieldInfo f in typeof(T).GetFields().Where(f => f.FieldType == typeof(BoxCollider2D)))
                f.SetValue(hero, Box(root.transform, "Skill_" + f.Name, "AttackHero", new Vector2(3f, 2f), new Vector2(2f, 0f)));
            return hero;
        }

        static GameObject Hero1()
        {
            // Body has already filled the reflected box fields; the arrays below hold GameObjects,
            // so reflection leaves them alone.
            Hero1 hero = Body<Hero1>("Hero1", "hero1");
            hero.animtor_hero1 = hero.GetComponent<Animator>();
            // Both fields hold the same SkeletonMecanim component.
            hero.meanim_hero1 = hero.allSkin = hero.GetComponent<SkeletonMecanim>();
            hero.ri2d = hero.GetComponent<Rigidbody2D>();
            // Six 2 by 2 combo boxes sit 1.5 ahead and four 5 by 2 skill boxes sit 3 ahead; all
            // are disabled triggers tagged AttackHero.
            hero.boxAttackCombo = Enumerable.Range(0, 6).Select(i => Box(hero.transform, "BoxCombo" + i, "AttackHero", new Vector2(2f, 2f), new Vector2(1.5f, 0f)).gameObject).ToArray();
            hero.skillBoxs = Enumerable.Range(0, 4).Select(i => Box(hero.transform, "Skill" + i, "AttackHero", new Vector2(5f, 2f), new Vector2(3f, 0f)).gameObject).ToArray();
            // Every combo and skill box gets a BloodCollision, ten in all.
            foreach (GameObject box in hero.boxAttackCombo.Concat(hero.skillBoxs)) box.AddComponent<BloodCollision>();
            // Seven combo and three skill particle systems, named EffectCombo0 to 6 and
            // EffectSkill0 to 2.
            hero.Effect_Attack_Combo = Effects(hero.transform, "EffectCombo", 7);
            hero.Effect_Attack_Skill = Effects(hero.transform, "EffectSkill", 3);
            // SetkeyHero1 is given the hero on the same object.
            hero.gameObject.AddComponent<SetkeyHero1>()._hero1 = hero;
            return hero.gameObject;
        }

        static GameObject Hero2()
        {
            Hero2 hero = Body<Hero2>("Hero2", "hero2");
            hero.animtor_hero2 = hero.GetComponent<Animator>();
            hero.mecanim_hero2 = hero.allSkin = hero.GetComponent<SkeletonMecanim>();
            hero.ri2d = hero.GetComponent<Rigidbody2D>();
            // The shot origin is one unit ahead and half a unit up.
            hero.posShoot = Child(hero.transform, "PosShoot", new Vector2(1f, 0.5f));
            // The bullet is built once through EngineHost.Prefab, and only its BulletHero2
            // component is kept as the template.
            hero.bulletHero2 = EngineHost.Prefab(() =>
            {
                var bullet = new GameObject("Bullet", typeof(Rigidbody2D)) { tag = "AttackHero" }.AddComponent<BulletHero2>();
                bullet.rid = bullet.GetComponent<Rigidbody2D>();
                BoxCollider2D box = bullet.gameObject.AddComponent<BoxCollider2D>();
                box.size = new Vector2(0.5f, 0.5f);
                box.isTrigger = true;
                return bullet.gameObject;
            }).GetComponent<BulletHero2>();
            hero.rockets = new Rocket_hero2[3];
            hero.pathRockets = new DG.Tweening.DOTweenPath[3];
            // Three rockets, each with its own two-point path. For i = 2 the waypoints are (2, 3)
            // and (7, 0), so each later rocket rises higher and flies farther.
            for (int i = 0; i < 3; i++)
            {
                Transform path = Child(hero.transform, "PathRocket" + i, Vector2.zero);
                hero.pathRockets[i] = path.gameObject.AddComponent<DG.Tweening.DOTweenPath>();
                hero.pathRockets[i].wps.AddRange(new[] { new Vector3(2f, 1f + i), new Vector3(5f + i, 0f) });
                // All three rocket boxes share the name RocketSkill; only their index in rockets
                // tells them apart.
                Rocket_hero2 rocket = Box(hero.transform, "RocketSkill", "AttackHero", new Vector2(1f, 1f), Vector2.zero).gameObject.AddComponent<Rocket_hero2>();
                rocket.rocket = Child(rocket.transform, "Rocket", Vector2.zero).gameObject;
                rocket.boomExplosion = Child(rocket.transform, "Boom", Vector2.zero).gameObject.AddComponent<SkeletonAnimation>();
                rocket.gameObject.SetActive(false);
                hero.rockets[i] = rocket;
            }
            return hero.gameObject;
        }

        static GameObject Victory()
        {
            return Popup<UI_Victory>("Victory", v =>
            {
                // The panel holds the win animation and starts inactive; SetEventWin is given the
                // popup.
                v.panelVictory = new GameObject("Panel", typeof(RectTransform), typeof(Animator));
                v.panelVictory.transform.SetParent(v.transform, false);
                v.panelVictory.GetComponent<Animator>().animFile = "victory";
                v.panelVictory.AddComponent<SetEventWin>().uivictory = v;
                v.panelVictory.SetActive(false);
                // Four reward slots, Reward0 to Reward3, under the panel; the three lists below
                // are built from them, so each list has four entries in slot order.
                v.slotItems = Enumerable.Range(0, 4).Select(i => Child(v.panelVictory.transform, "Reward" + i, Vector2.zero).gameObject).ToList();
                v.textNumber = v.slotItems.Select(s => Ui.Label(s.transform, "Number", "")).ToList();
                v.icon = v.slotItems.Select(s => new GameObject("Icon").AddComponent<Image>()).ToList();
                v.boder = v.slotItems.Select(s => new GameObject("Border").AddComponent<Image>()).ToList();
                // Each name is the first word of a label: "Video x coin" became BtnVideo.
                On(v.transform, "Next", v.BtnNext);
                On(v.transform, "Home", v.BtnHome);
                On(v.transform, "Comback", v.BtnComback);
                On(v.transform, "Video", v.BtnVideoXcoin);
            }, "Next", "Home", "Comback", "Video x coin");
        }

        /// <summary>A popup: its component on a UI root; its engine fields are Placeholders'.</summary>
        static GameObject Popup<T>(string name, Action<T> setUp, params string[] buttons) where T : MonoBehaviour
        {
            // Because the root has a RectTransform, Child gives every descendant a RectTransform
            // too.
            T popup = new GameObject(name, typeof(RectTransform)).AddComponent<T>();
            // Buttons come first so that the On and Find calls inside setUp can find them.
            Buttons(popup.transform, buttons);
            // A null setUp leaves only the root and its buttons.
            setUp?.Invoke(popup);
            return popup.gameObject;
        }

        /// <summary>Labelled buttons "Btn" + label (without spaces), for the screen's `show`.</summary>
        public static void Buttons(Transform parent, params string[] labels)
        {
            // Only the first word of a label forms the name: "Upgrade skill" gives BtnUpgrade,
            // whose Text shows the full label. The Button goes on the label's parent, the Btn
            // child. Labels must differ in their first word for On to reach each button.
            foreach (string label in labels)
                Ui.Label(Child(parent, "Btn" + label.Split(' ')[0], Vector2.zero), "Text", label).transform.parent.gameObject.AddComponent<Button>();
        }

        /// <summary>The button "Btn" + name under parent calls click, as the prefab or scene file holds it.</summary>
        public static void On(Transform parent, string name, UnityAction click)
        {
            // Find returns null for a missing child and GetComponent returns null without a
            // Button, so an unmatched name fails here.
            parent.Find("Btn" + name).GetComponent<Button>().onClick.AddPersistentListener(click);
        }

        /// <summary>The button "Btn" + name under parent calls click with this argument.</summary>
        public static void On<T>(Transform parent, string name, UnityAction<T> click, T argument)
        {
            // The argument is stored with the listener and passed on every click.
            parent.Find("Btn" + name).GetComponent<Button>().onClick.AddPersistentListener(click, argument);
        }

        static Transform Child(Transform parent, string name, Vector2 local)
        {
            // A UI parent gets a UI child so anchors and layout apply; any other parent gets a
            // plain Transform.
            Transform t = parent is RectTransform ? new GameObject(name, typeof(RectTransform)).transform : new GameObject(name).transform;
            // Passing false keeps local values, so the position below is relative to the parent.
            t.SetParent(parent, false);
            t.localPosition = local;
            return t;
        }

        /// <summary>A hit box: a trigger, off until the code opens it.</summary>
        static BoxCollider2D Box(Transform parent, string name, string tag, Vector2 size, Vector2 local)
        {
            BoxCollider2D box = Child(parent, name, local).gameObject.AddComponent<BoxCollider2D>();
            box.gameObject.tag = tag;
            box.size = size;
            box.isTrigger = true;
            box.enabled = false;
            return box;
        }

        static ParticleSystem[] Effects(Transform parent, string name, int n)
        {
            // Children named name0 to name(n-1), each with one ParticleSystem; n = 0 gives an
            // empty array.
            return Enumerable.Range(0, n).Select(i => Child(parent, name + i, Vector2.zero).gameObject.AddComponent<ParticleSystem>()).ToArray();
        }

        public static System.Collections.Generic.List<Text> Texts(Transform parent, string name, int n)
        {
            // Labels name0 to name(n-1) with empty text, returned in index order.
            return Enumerable.Range(0, n).Select(i => Ui.Label(parent, name + i, "")).ToList();
        }

        public static Sprite[] Sprites(string name, int n)
        {
            // Names count from 1: Sprites("hero", 2) gives hero1 and hero2.
            return Enumerable.Range(0, n).Select(i => new Sprite { name = name + (i + 1) }).ToArray();
        }

        /// <summary>A translated text: a Text with its TextNeedTranslate.</summary>
        public static TextNeedTranslate Translated(Transform parent, string name)
        {
            return Ui.Label(parent, name, "").gameObject.AddComponent<TextNeedTranslate>();
        }
    }
}
