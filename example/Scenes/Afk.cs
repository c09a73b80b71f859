// The Afk scene: the idle battle (the team's first hero and the enemies sent at it) and the reward
// of the time away with its claim and home buttons.
using System.Linq;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

namespace Example.Scenes
{
    /// <summary>
    /// Builds the Afk scene in code: a camera, the AfkController UI root with its Claim and Home
    /// buttons, two hidden panels, the idle hero and two enemy templates. Button wiring reuses
    /// Battle.Buttons and Battle.On, so each On call must follow the Buttons call that made its
    /// child. Spine creates each animated actor with its SkeletonAnimation before its controller.
    /// Ref turns animation names into the reference assets the controllers hold.
    /// </summary>
    public static class Afk
    {
        public static void Build()
        {
            new GameObject("Main Camera", typeof(Camera)) { tag = "MainCamera" };
            AfkController afk = new GameObject("AfkController", typeof(RectTransform)).AddComponent<AfkController>();
            Example.Prefabs.Battle.Buttons(afk.transform, "Claim", "Home");
            Example.Prefabs.Battle.On(afk.transform, "Claim", afk.BtnClaim);
            Example.Prefabs.Battle.On(afk.transform, "Home", afk.BtnHome);
            afk.levelHeroUpPanel = new GameObject("LevelHeroUpPanel", typeof(RectTransform)).AddComponent<LevelHeroUpPanel>();
            afk.levelHeroUpPanel.transform.SetParent(afk.transform);
            // The retreat button is the same BtnHome created by the Buttons call above, not a
            // separate button.
            afk.levelHeroUpPanel.btnRetreat = afk.transform.Find("BtnHome").GetComponent<Button>();
            afk.levelHeroUpPanel.parentEffect = new GameObject("parentEffect", typeof(RectTransform)).AddComponent<SkeletonGraphic>();
            afk.levelHeroUpPanel.parentEffect.animFile = "levelheroup";
            afk.levelHeroUpPanel.parentEffect.transform.SetParent(afk.levelHeroUpPanel.transform);
            Example.Prefabs.Battle.Buttons(afk.levelHeroUpPanel.transform, "Close");
            afk.levelHeroUpPanel.btnClose = afk.levelHeroUpPanel.transform.Find("BtnClose").gameObject;
            Example.Prefabs.Battle.On(afk.levelHeroUpPanel.transform, "Close", afk.levelHeroUpPanel.CloseMe);
            // The level-up panel and the loading panel both start hidden.
            afk.levelHeroUpPanel.gameObject.SetActive(false);
            afk.loadingPanel = new GameObject("LoadingPanel", typeof(RectTransform)).AddComponent<LoadingPanel>();
            afk.loadingPanel.transform.SetParent(afk.transform);
            afk.loadingPanel.gameObject.SetActive(false);

            // The hero stands 3.25 above the origin, with its shot origin one unit ahead.
            HeroAfkController hero = Spine<HeroAfkController>("Hero", "heroafk", new Vector3(0f, 3.25f));
            hero.anim = hero.GetComponent<SkeletonAnimation>();
            hero.idle = Ref("idle");
            hero.attack = new[] { Ref("attack1"), Ref("attack2") };
            hero.skill = new[] { Ref("skill1") };
            hero.posShoot = new GameObject("PosShoot").transform;
            hero.posShoot.SetParent(hero.transform);
            hero.posShoot.localPosition = new Vector3(1f, 0f);
            // Only the bullet's component is kept as the template, with its explosion animation on
            // a child.
            hero.bullet = EngineHost.Prefab(() =>
            {
                BulletHero2Afk bullet = new GameObject("BulletAfk", typeof(Rigidbody2D)).AddComponent<BulletHero2Afk>();
                bullet.rid = bullet.GetComponent<Rigidbody2D>();
                bullet.collider = bullet.gameObject.AddComponent<BoxCollider2D>();
                bullet.collider.isTrigger = true;
                bullet.anim = new GameObject("Bullet");
                bullet.anim.transform.SetParent(bullet.transform);
                bullet.explo = new GameObject("Explosion").AddComponent<SkeletonAnimation>();
                bullet.explo.animFile = "bulletafk";
                bullet.explo.transform.SetParent(bullet.transform);
                return bullet.gameObject;
            }).GetComponent<BulletHero2Afk>();
            afk.heroController = hero;

            // Range(1, 2) yields 1 and 2, so the templates are EnemyAfk1 and EnemyAfk2, both built
            // alike from the enemyafk file.
            afk.enemyPrefabs = Enumerable.Range(1, 2).Select(i => EngineHost.Prefab(() =>
            {
                EnemyAfkController enemy = Spine<EnemyAfkController>("EnemyAfk" + i, "enemyafk", Vector3.zero);
                enemy.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(1f, 2f);
                enemy.anim = enemy.GetComponent<SkeletonAnimation>();
                enemy.attack = new[] { Ref("attack") };
                enemy.run = new[] { Ref("run") };
                enemy.idle = Ref("idle");
                enemy.die = Ref("die");
                return enemy.gameObject;
            }).GetComponent<EnemyAfkController>()).ToArray();
        }

        static T Spine<T>(string name, string anim, Vector3 position) where T : MonoBehaviour
        {
            var go = new GameObject(name);
            go.transform.position = position;
            // SkeletonAnimation is added before T, so callers can fetch it with GetComponent right
            // after.
            go.AddComponent<SkeletonAnimation>().animFile = anim;
            return go.AddComponent<T>();
        }

        static AnimationReferenceAsset Ref(string name)
        {
            // Each call makes a new asset, so two calls with the same name give two separate
            // assets.
            var asset = ScriptableObject.CreateInstance<AnimationReferenceAsset>();
            asset.animationName = name;
            return asset;
        }
    }
}
