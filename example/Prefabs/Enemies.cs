// The prefabs the enemies code loads by path: the eight enemies and two bosses (root tagged "Enemy"
// or "Boss", a Rigidbody2D without gravity, a solid body box, trigger hit boxes; attack boxes are
// triggers the anim events switch on), their bullets, boss pieces, explosions, the appear effect,
// the blood and hit effects and the drops. Art is blank; effects hide after their anim (blood).
using System.Reflection;
using Spine.Unity;
using UnityEngine;

namespace Example.Prefabs
{
    /// <summary>
    /// Builds every enemy-side object in code and registers it with Game.Prefab under its load
    /// path. Each enemy starts from Root, then adds its controller, its key component where it has
    /// one, and its boxes and points through Box, Point and Shader, which all place children with
    /// Child in local space. Non-public fields are filled by name through Set, so a field name that
    /// does not exist throws when that prefab is built. Bullets, boss pieces and explosions are
    /// bare triggers with their script, and the long list of effect and item paths shares one
    /// Effect factory.
    /// </summary>
    public static class Enemies
    {
        public static void Register()
        {
            Game.Prefab("Enemy/Enemy1", Enemy1);
            Game.Prefab("Enemy/Enemy2", Enemy2);
            Game.Prefab("Enemy/Enemy3", Enemy3);
            Game.Prefab("Enemy/Enemy4", Enemy4);
            Game.Prefab("Enemy/Enemy5", Enemy5);
            Game.Prefab("Enemy/Enemy6", Enemy6);
            Game.Prefab("Enemy/Enemy7", Enemy7);
            Game.Prefab("Enemy/Enemy8", Enemy8);
            Game.Prefab("Enemy/Boss_Map1", BossMap1);
            Game.Prefab("Enemy/Boss_Map2", BossMap2);
            // BulletEne2 and ArrowEne2 use the same script and differ only in name; BulletEne4
            // gets a circle lowered one unit.
            Game.Prefab("Enemy/BulletEne2", () => Bullet<BulletEne2>("BulletEne2", "boxCollision"));
            Game.Prefab("Enemy/ArrowEne2", () => Bullet<BulletEne2>("ArrowEne2", "boxCollision"));
            Game.Prefab("Enemy/BulletEne4", () => Bullet<BulletEne4>("BulletEne4", "circleCollision", true, -1f));
            Game.Prefab("Enemy/BulletEne7", () => Bullet<BulletEne7>("BulletEne7", null));
            Game.Prefab("Enemy/Bullet_bossmap1", BulletBossMap1);
            Game.Prefab("Enemy/Explosion1", Explosion1);
            Game.Prefab("Enemy/ExplosionEnemy", ExplosionEnemy);
            // Both boss map 2 paths come from Piece and differ only in attack type.
            Game.Prefab("Enemy/RockBossMap2", () => Piece(TypeAttackBossMap2.Type_0));
            Game.Prefab("Enemy/BulletBossMap2", () => Piece(TypeAttackBossMap2.Type_1));
            Game.Prefab("Enemy/AppearEffect", Appear);
            Game.Prefab("Effect/BloodDisplay", BloodDisplay);
            // Each foreach iteration has its own path variable, so every lambda builds the object
            // for its own path, not the last one.
            foreach (string path in new[] { "Enemy/LightBossDie", "Enemy/EffectFireBoss", "Enemy/ShockWave", "FxHit_Enemy", "TxtHit", "DieExplo",
                "particle_charcollision/particle_0", "particle_charcollision/particle_1", "enemy_die_blood/particle_0", "enemy_die_blood/particle_1",
                "enemy_die_blood/enemy_bloodround", "ParticleAttackHero3.2_1", "ParticleAttackHero3.2_2", "ParticleAttackHero3.1_1(Clone)",
                "ParticleAttackHero3.1_2(Clone)", "SkillParticle_Hero3(Clone)", "BloodCollideHero3", "Item/Coin", "Item/Potion" })
                Game.Prefab(path, () => Effect(path));
        }

        static GameObject Enemy1()
        {
            // An anim file is given, so Root puts the Animator on the root itself.
            GameObject go = Root("Enemy1", "Enemy", out Rigidbody2D rb, "enemy1", out Animator anim);
            Enemy1 e = go.AddComponent<Enemy1>();
            // The key component is given the controller it belongs to.
            go.AddComponent<SetKeyEne1>()._ene1 = e;
            e.ri2d = rb;
            e.anitor_anim = anim;
            // Attack boxes start off: the normal box is 1.6 square at x 1 and the thrown-away box
            // is 1.8 square at x 1.1; boxHit is a 0.9 square at the centre and starts on.
            e.boxAtk_normal = Box<BoxCollider2D>(go, "boxAtk_normal", 1f, 1.6f, false);
            e.boxAtk_thrownaway = Box<BoxCollider2D>(go, "boxAtk_thrownaway", 1.1f, 1.8f, false);
            e.boxHit = Box<BoxCollider2D>(go, "boxHit", 0f, 0.9f, true);
            // pos_collision is a plain point 0.3 right and 0.3 up.
            e.pos_collision = Point(go, "pos_collision", 0.3f, 0.3f);
            // Shader returns the dissolve component on an inactive child.
            e._shader_die = Shader(go, "shader_die");
            return go;
        }

        static GameObject Enemy2()
        {
            GameObject go = Root("Enemy2", "Enemy", out Rigidbody2D rb, "enemy2", out Animator anim);
            Enemy2 e = go.AddComponent<Enemy2>();
            go.AddComponent<SetKeyEne2>()._ene2 = e;
            e.ri2d = rb;
            e.anitor_anim = anim;
            e.boxHit = Box<BoxCollider2D>(go, "boxHit", 0f, 0.9f, true);
            // Four spawn points, all 0.5 ahead, at heights 0.2, 0.3, 0.1 and 0 in array order.
            e.spawnBullet = new[] { Point(go, "spawnBullet0", 0.5f, 0.2f), Point(go, "spawnBullet1", 0.5f, 0.3f), Point(go, "spawnBullet2", 0.5f, 0.1f), Point(go, "spawnBullet3", 0.5f, 0f) };
            e.pos_collision = Point(go, "pos_collision", 0.3f, 0.3f);
            e.ikArrow = Point(go, "ikArrow", 0.2f, 0.2f);
            e._shader_die = Shader(go, "shader_die");
            return go;
        }

        static GameObject Enemy3()
        {
            // With no anim file, Root adds no Animator and anim comes back null; the two animated
            // layers are children instead.
            GameObject go = Root("Enemy3", "Enemy", out Rigidbody2D rb, null, out _);
            Enemy3 e = go.AddComponent<Enemy3>();
            e.ri2d = rb;
            e.anim1 = Child(go, "anim1", 0f, 0f).AddComponent<Animator>();
            e.anim1.animFile = "enemy3";
            // The key component sits on anim1, the layer that has the enemy3 file; anim2 gets no
            // file.
            e.anim1.gameObject.AddComponent<SetKeyEne3>()._ene3 = e;
            e.anim2 = Child(go, "anim2", 0f, 0f).AddComponent<Animator>();
            // All three attack boxes hang under anim1, so they move with that layer.
            e.status1_box1 = Box<BoxCollider2D>(e.anim1.gameObject, "status1_box1", 1f, 1.6f, false);
            e.status1_box2 = Box<BoxCollider2D>(e.anim1.gameObject, "status1_box2", 1.1f, 1.4f, false);
            e.status2_box = Box<BoxCollider2D>(e.anim1.gameObject, "status2_box", 1.1f, 1.8f, false);
            e.pos_collision = Point(go, "pos_collision", 0.3f, 0.3f);
            e._shader_die = Shader(go, "shader_die");
            // Two inactive dissolves, one for each layer.
            e._shader_die2 = Shader(go, "shader_die2");
            return go;
        }

        static GameObject Enemy4()
        {
            GameObject go = Root("Enemy4", "Enemy", out Rigidbody2D rb, null, out _);
            Enemy4 e = go.AddComponent<Enemy4>();
            e.ri2d = rb;
            // The Animator, key component, mesh renderer and attack box all sit on the child body,
            // while boxHit and the points stay on the root.
            e.anitor_anim = Child(go, "body", 0f, 0f).AddComponent<Animator>();
            e.anitor_anim.animFile = "enemy4";
            e.anitor_anim.gameObject.AddComponent<SetKeyEne4>()._ene4 = e;
            e.mesh = e.anitor_anim.gameObject.AddComponent<MeshRenderer>();
            e.boxAtk = Box<BoxCollider2D>(e.anitor_anim.gameObject, "boxAtk", 0.7f, 0.8f, false);
            e.boxHit = Box<BoxCollider2D>(go, "boxHit", 0f, 0.9f, true);
            e.pos_collision = Point(go, "pos_collision", 0.3f, 0.3f);
            // A one-element array holding the only spawn point.
            e.spawnBl = new[] { Point(go, "spawnBl", 0.5f, 0.5f) };
            e._shader_die = Shader(go, "shader_die");
            return go;
        }

        static GameObject Enemy5()
        {
            GameObject go = Root("Enemy5", "Enemy", out Rigidbody2D rb, "enemy5", out Animator anim);
            Enemy5 e = go.AddComponent<Enemy5>();
            go.AddComponent<SetKeyEne5>()._ene5 = e;
            e.ri2d = rb;
            e.anitor_anim = anim;
            e.boxAtk_normal1 = Box<BoxCollider2D>(go, "boxAtk_normal1", 1.1f, 1.8f, false);
            e.boxAtk_normal2 = Box<BoxCollider2D>(go, "boxAtk_normal2", 1.2f, 1.6f, false);
            e.boxAtk_thrownaway = Box<CircleCollider2D>(go, "boxAtk_thrownaway", 1f, 2f, false);
            e.boxAtk_circle = Box<CircleCollider2D>(go, "boxAtk_circle", 0.4f, 1f, false);
            e.boxHit = Box<BoxCollider2D>(go, "boxHit", 0f, 0.9f, true);
            e.rayStart = Point(go, "rayStart", 0.45f, 0f);
            e.rayEnd = Point(go, "rayEnd", 0.9f, 0f);
            e.pos_collision = Point(go, "pos_collision", 0.3f, 0.3f);
            e._shader_die = Shader(go, "shader_die");
            return go;
        }

        static GameObject Enemy6()
        {
            GameObject go = Root("Enemy6", "Enemy", out Rigidbody2D rb, "enemy6", out Animator anim);
            Enemy6 e = go.AddComponent<Enemy6>();
            e.ri2d = rb;
            e.anitor_anim = anim;
            // distanceEnd is not public, so it is set by name through reflection.
            Set(e, "distanceEnd", 5f);
            // Attack 1 is a polygon at x 0.8; attack 2 is a circle of radius 1.1 at x 1.2.
            e.boxAttack1 = Box<PolygonCollider2D>(go, "boxAttack1", 0.8f, 1.2f, false);
            e.boxAttack2 = Box<CircleCollider2D>(go, "boxAttack2", 1.2f, 2.2f, false);
            e.boxHit = Box<BoxCollider2D>(go, "boxHit", 0f, 0.9f, true);
            e.pos_collision = Point(go, "pos_collision", 0.3f, 0.3f);
            return go;
        }

        /// <summary>Box, capsule and circle all on the root (its death turns each into a trigger).</summary>
        static GameObject Enemy7()
        {
            GameObject go = Root("Enemy7", "Enemy", out Rigidbody2D rb, null, out _);
            // These two triggers join the solid body box that Root already added, so the root
            // carries three colliders.
            go.AddComponent<CapsuleCollider2D>().isTrigger = true;
            go.AddComponent<CircleCollider2D>().isTrigger = true;
            Enemy7 e = go.AddComponent<Enemy7>();
            e.ri2d = rb;
            GameObject body = Child(go, "body", 0f, 0f);
            e.anitor_anim = body.AddComponent<Animator>();
            e.anitor_anim.animFile = "enemy7";
            // The PosCollision capsule is 2.6 by 2.08 and starts on, under body.
            Box<CapsuleCollider2D>(body, "PosCollision", 0f, 2.6f, true);
            Child(body, "blood_target", 0f, 0f).AddComponent<SpriteRenderer>();
            // The spawn point sits 0.4 behind the centre.
            e.spawnBullet = Point(go, "spawnBullet", -0.4f, 0.2f);
            e.pos_collision = Point(go, "pos_collision", 0.3f, 0.3f);
            return go;
        }

        /// <summary>Three BoxCollider2D on the root: body, hit box, attack box 2 (its death reads [0..2]).</summary>
        static GameObject Enemy8()
        {
            GameObject go = Root("Enemy8", "Enemy", out Rigidbody2D rb, null, out _);
            Enemy8 e = go.AddComponent<Enemy8>();
            e.ri2d = rb;
            // These are added right after Root's body box, so boxHit and boxAttack2 are the second
            // and third BoxCollider2D on the root; another one added to the root earlier would
            // shift that order.
            e.boxHit = go.AddComponent<BoxCollider2D>();
            e.boxHit.isTrigger = true;
            e.boxAttack2 = go.AddComponent<BoxCollider2D>();
            e.boxAttack2.isTrigger = true;
            e.boxAttack2.enabled = false;
            // A circle of radius 0.75 at the centre and a 0.8 box at x 0.7, both off.
            e.boxAttack1 = Box<CircleCollider2D>(go, "boxAttack1", 0f, 1.5f, false);
            e.boxAttack3 = Box<BoxCollider2D>(go, "boxAttack3", 0.7f, 0.8f, false);
            e.anitor_anim = Child(go, "TUG2_G", 0f, 0f).AddComponent<Animator>();
            e.anitor_anim.animFile = "enemy8";
            // The capsule is 4.4 by 3.52 and starts on; only its transform is kept as
            // pos_collision.
            e.pos_collision = Box<CapsuleCollider2D>(go, "Pos_collision", 0f, 4.4f, true).transform;
            Child(go, "blood_target", 0f, 0f).AddComponent<SpriteRenderer>();
            return go;
        }

        static GameObject BossMap1()
        {
            // Size 1.6 makes the body box 1.6 by 1.92, twice the default.
            GameObject go = Root("Boss_Map1", "Boss", out Rigidbody2D rb, "boss_map1", out Animator anim, 1.6f);
            // A kinematic body ignores gravity and forces.
            rb.bodyType = RigidbodyType2D.Kinematic;
            Boss_Map1 b = go.AddComponent<Boss_Map1>();
            SetKeyBossMap1 keys = go.AddComponent<SetKeyBossMap1>();
            keys._bossmap1 = b;
            b.ri2d = rb;
            b.anitor_boss = anim;
            // A new UnityEvent, so listeners can be added to it without a null check.
            b.onAttack = new UnityEngine.Events.UnityEvent();
            b.boxAtk_right = Box<PolygonCollider2D>(go, "boxAtk_right", 1.2f, 1.4f, false);
            b.boxAtk_left = Box<PolygonCollider2D>(go, "boxAtk_left", 1f, 1.6f, false);
            b.pos_collision = Point(go, "pos_collision", 0.5f, 0.6f);
            // The fire attack sits 2.2 ahead and starts inactive. Its 2.6 by 1.4 trigger is set
            // directly, not through Box, so the box is enabled and only the object's active state
            // switches it.
            GameObject fire = Child(go, "FireAttack", 2.2f, 0f);
            fire.SetActive(false);
            Animator fireAnim = fire.AddComponent<Animator>();
            fireAnim.animFile = "fire_bossmap1";
            AttackSpine_bossmap1 piece = fire.AddComponent<AttackSpine_bossmap1>();
            piece.typeAttack = TypeAttackBossMap1.Type_0;
            piece.boxAttack = fire.AddComponent<BoxCollider2D>();
            piece.boxAttack.size = new Vector2(2.6f, 1.4f);
            piece.boxAttack.isTrigger = true;
            // Both key fields are non-public, so Set fills them by name; spawnStone is 0.6 ahead
            // and 0.8 up.
            Set(keys, "anim_fireatk", fireAnim);
            Set(keys, "spawnStone", Point(go, "spawnStone", 0.6f, 0.8f));
            return go;
        }

        static GameObject BossMap2()
        {
            GameObject go = Root("Boss_Map2", "Boss", out Rigidbody2D rb, "boss_map2", out Animator anim, 1.6f);
            rb.bodyType = RigidbodyType2D.Kinematic;
            Boss_Map2 b = go.AddComponent<Boss_Map2>();
            SetKeyBossMap2 keys = go.AddComponent<SetKeyBossMap2>();
            keys._bossmap2 = b;
            b.anitor_boss = anim;
            b.onAttack = new UnityEngine.Events.UnityEvent();
            b.pos_collision = Point(go, "pos_collision", 0.5f, 0.6f);
            // The attack point is 2.5 ahead and the bullet spawn is 0.9 ahead and 0.3 up; both
            // belong to the key component.
            keys.pointAtk1 = Point(go, "pointAtk1", 2.5f, 0f);
            keys.spawnBl = Point(go, "spawnBl", 0.9f, 0.3f);
            GameObject skill = Child(go, "skill3", 0f, 0f);
            skill.SetActive(false);
            // The skill 3 animation sits on an inactive child.
            keys.animSkill3 = skill.AddComponent<SkeletonAnimation>();
            return go;
        }

        /// <summary>A bullet: a trigger that flies along x by its scale (the sandstorm, thrown 1.35 up, strikes low).</summary>
        static GameObject Bullet<T>(string name, string colliderField, bool circle = false, float low = 0f) where T : UnitParent
        {
            var go = new GameObject(name);
            // The cast gives both branches of the conditional the common type Collider2D.
            Collider2D shape = circle ? (Collider2D)go.AddComponent<CircleCollider2D>() : go.AddComponent<BoxCollider2D>();
            shape.isTrigger = true;
            // low moves only the collider: BulletEne4, with -1, strikes one unit below the
            // object's position.
            shape.offset = new Vector2(0f, low);
            T bullet = go.AddComponent<T>();
            // A null field name leaves the collider unassigned to any field, as for BulletEne7.
            if (colliderField != null) Set(bullet, colliderField, shape);
            return go;
        }

        static GameObject BulletBossMap1()
        {
            var go = new GameObject("Bullet_bossmap1");
            go.AddComponent<CircleCollider2D>().isTrigger = true;
            Bullet_bossmap1 stone = go.AddComponent<Bullet_bossmap1>();
            // The stone's renderer is a ParticleSystemRenderer, and its Rigidbody2D is kinematic.
            stone.stoneBl = go.AddComponent<ParticleSystemRenderer>();
            stone.ri2d = go.AddComponent<Rigidbody2D>();
            stone.ri2d.bodyType = RigidbodyType2D.Kinematic;
            return go;
        }

        static GameObject Explosion1()
        {
            var go = new GameObject("Explosion1");
            BoxCollider2D box = go.AddComponent<BoxCollider2D>();
            box.size = new Vector2(1.5f, 1.5f);
            box.isTrigger = true;
            // boxExplosion is not public, so the 1.5 square trigger is handed over through Set.
            Set(go.AddComponent<Explosion1>(), "boxExplosion", box);
            return go;
        }

        static GameObject ExplosionEnemy()
        {
            var go = new GameObject("ExplosionEnemy");
            ExplosionEnemy blast = go.AddComponent<ExplosionEnemy>();
            blast.boxAtk = go.AddComponent<CircleCollider2D>();
            // A trigger circle of radius 3.5, which covers an area 7 units across.
            blast.boxAtk.radius = 3.5f;
            blast.boxAtk.isTrigger = true;
            blast.explosion = go.AddComponent<ParticleSystem>();
            return go;
        }

        /// <summary>A map 2 boss rock: Type_0 falls where it is and strikes through its box, Type_1 flies.</summary>
        static GameObject Piece(TypeAttackBossMap2 type)
        {
            var go = new GameObject(type == TypeAttackBossMap2.Type_0 ? "RockBossMap2" : "BulletBossMap2");
            go.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            AttackSpine_bossmap2 piece = go.AddComponent<AttackSpine_bossmap2>();
            piece.typeAttack = type;
            if (type == TypeAttackBossMap2.Type_0)
            {
                go.AddComponent<Animator>().animFile = "rock_bossmap2";
                piece.boxCollision = Box<BoxCollider2D>(go, "boxCollision", 0f, 1.2f, true).gameObject;
                // For Type_0 the strike box is a separate inactive child, so the rock can be shown
                // while its box takes no part until it is activated.
                piece.boxCollision.SetActive(false);
            }
            else
            {
                go.AddComponent<CircleCollider2D>().isTrigger = true;
                // For Type_1 the piece is its own box, so toggling boxCollision toggles the whole
                // object.
                piece.boxCollision = go;
            }
            return go;
        }

        static GameObject Appear()
        {
            var go = new GameObject("AppearEffect");
            AppearEffect appear = go.AddComponent<AppearEffect>();
            appear.allAnim = go.AddComponent<SkeletonAnimation>();
            appear.nameAppear1 = "appear1";
            appear.nameAppear2 = "appear2";
            return go;
        }

        static GameObject BloodDisplay()
        {
            var go = new GameObject("BloodDisplay");
            BloodDisplay blood = go.AddComponent<BloodDisplay>();
            blood.animtor = go.AddComponent<Animator>();
            blood.animtor.animFile = "blood_display";
            blood.sprMask = go.AddComponent<SpriteMask>();
            // An empty array rather than null, so its length reads as zero.
            blood.spriteBlood = new Sprite[0];
            return go;
        }

        static GameObject Effect(string path)
        {
            // The name is the part after the last slash: Item/Coin gives Coin, while FxHit_Enemy
            // keeps its whole name because LastIndexOf returns -1.
            var go = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
            // Item paths stay empty objects that have only a name.
            if (path.StartsWith("Item/")) return go;
            // All non-item paths share the one blood animation file.
            go.AddComponent<Animator>().animFile = "blood";
            go.AddComponent<SetEventFalseGenaral>();
            return go;
        }

        /// <summary>An enemy root: tag, Rigidbody2D without gravity (the battle is seen from above), solid body box, Animator.</summary>
        static GameObject Root(string name, string tag, out Rigidbody2D rb, string animFile, out Animator anim, float size = 0.8f)
        {
            var go = new GameObject(name) { tag = tag };
            rb = go.AddComponent<Rigidbody2D>();
            rb.gravityScale = 0f;
            // freezeRotation keeps collisions from turning the body.
            rb.freezeRotation = true;
            // The body box is size by 1.2 × size: 0.8 by 0.96 by default.
            go.AddComponent<BoxCollider2D>().size = new Vector2(size, size * 1.2f);
            // An out parameter must be assigned on every path, so anim stays null when no file is
            // given; Enemy3, 4, 7 and 8 pass null and put their Animator on a child.
            anim = null;
            if (animFile != null)
            {
                anim = go.AddComponent<Animator>();
                anim.animFile = animFile;
            }
            return go;
        }

        static GameObject Child(GameObject parent, string name, float x, float y)
        {
            var go = new GameObject(name);
            // Passing false makes the position below relative to the parent; unlike the Child in
            // Battle, this one never makes a RectTransform.
            go.transform.SetParent(parent.transform, false);
            go.transform.localPosition = new Vector3(x, y, 0f);
            return go;
        }

        static Transform Point(GameObject parent, string name, float x, float y) { return Child(parent, name, x, y).transform; }

        /// <summary>A trigger box in front of the body (x along its facing), size × size; attack boxes start off.</summary>
        static T Box<T>(GameObject parent, string name, float x, float size, bool on) where T : Collider2D
        {
            // x is the offset along the parent's local x; y is always 0.
            T box = Child(parent, name, x, 0f).AddComponent<T>();
            box.isTrigger = true;
            box.enabled = on;
            // size sets each shape's extent: a box is size by size, a circle has radius size/2 (2
            // gives 1), and a capsule is size by 0.8 × size (4.4 gives 4.4 by 3.52).
            if (box is BoxCollider2D b) b.size = new Vector2(size, size);
            else if (box is CircleCollider2D c) c.radius = size / 2f;
            else if (box is CapsuleCollider2D k) k.size = new Vector2(size, size * 0.8f);
            else if (box is PolygonCollider2D p) p.size = new Vector2(size, size);
            return box;
        }

        /// <summary>The dissolve shown on death (off until then).</summary>
        static _2DC_ShaderLerpDemo Shader(GameObject parent, string name)
        {
            GameObject go = Child(parent, name, 0f, 0f);
            // The renderer is added and the child deactivated before the dissolve component is
            // added.
            go.AddComponent<MeshRenderer>();
            go.SetActive(false);
            return go.AddComponent<_2DC_ShaderLerpDemo>();
        }

        /// <summary>A [SerializeField] private field, as the Inspector sets it.</summary>
        static void Set(object target, string field, object value)
        {
            // The field is looked up on the runtime type, instance only, public or not; a name
            // that is not found gives null, and SetValue then throws NullReferenceException.
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
        }
    }
}
