using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Example
{
    /// <summary>
    /// The crates every arena drops, and the Eclipse arena: level 45's enemy gives way to the boss.
    /// </summary>
    public static class Boss
    {
        public static void Register()
        {
            SceneManager.AddScene("EclipseArena", EclipseArena);
        }

        /// <summary>
        /// A spawner high above the arena that drops every kind of crate over both fighters.
        /// </summary>
        public static void Crates(GameControl gc)
        {
            Shockwave wave = Effect("Shockwave");
            AddAttack attack = Crate<AddAttack>("AttackCrate");
            attack.attackEffect = Build.Prefab("AttackBoost", typeof(AttackRemover)).GetComponent<AttackRemover>();
            attack.shockwaveEffect = wave;
            AddDefence defence = Crate<AddDefence>("DefenceCrate");
            defence.defenceEffect = Build.Prefab("DefenceBoost", typeof(RemoveDefence)).GetComponent<RemoveDefence>();
            defence.shockwaveEffect = wave;
            AddSpeed speed = Crate<AddSpeed>("SpeedCrate");
            speed.speedEffect = Build.Prefab("SpeedBoost", typeof(RemoveSpeed)).GetComponent<RemoveSpeed>();
            speed.shockwaveEffect = wave;
            AddHealth health = Crate<AddHealth>("HealthCrate");
            health.shockwaveEffect = wave;
            BombCrate bomb = Crate<BombCrate>("BombCrate");
            bomb.flashOffTex = Build.Sprite("Bomb off");
            bomb.flashOnTex = Build.Sprite("Bomb on");
            bomb.shockwave = wave;
            // The blast meets bodies through a kinematic body of its own; its Shockwave fades it
            // and removes it, so only those in it when it goes off are hurt.
            bomb.explosion = Shot<Explosion>("Explosion", typeof(Shockwave));
            bomb.explosion.GetComponent<BoxCollider2D>().size = new Vector2(4, 4);
            bomb.explosion.GetComponent<Shockwave>().lifeTime = 0.5f;
            bomb.explosion.GetComponent<Shockwave>().endScale = 1;

            CrateSpawner spawner = Build.Add<CrateSpawner>("CrateSpawner");
            spawner.transform.position = new Vector3(0, 28);
            spawner.ninjas = new List<Ninja> { gc.p1Ninja, gc.p2Ninja };
            spawner.crates = new Component[] { attack, defence, speed, health, bomb }.Select(c => c.GetComponent<Crate>()).ToArray();
            spawner.crateSequenceLengthMultiplier = 2;
        }

        static T Crate<T>(string name) where T : Component
        {
            GameObject go = Build.Prefab(name, typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(Crate), typeof(T));
            go.GetComponent<SpriteRenderer>().sprite = Build.Sprite(name);
            // Slow enough under its parachute for the fighters to see it coming.
            go.GetComponent<Rigidbody2D>().gravityScale = 0.1f;
            Crate crate = go.GetComponent<Crate>();
            crate.parachute = Build.Add<Parachute>("Parachute", go.transform);
            crate.parachute.transform.localPosition = new Vector3(0, 1.5f);
            crate.parachuteFold = Build.Sound("ParachuteFold", go.transform);
            return go.GetComponent<T>();
        }

        static Shockwave Effect(string name)
        {
            return Build.Prefab(name, typeof(SpriteRenderer), typeof(Shockwave)).GetComponent<Shockwave>();
        }

        /// <summary>
        /// Something that flies or strikes: art, a kinematic body and a box.
        /// </summary>
        static T Shot<T>(string name, params System.Type[] more) where T : Component
        {
            GameObject go = Build.Prefab(name, typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(T));
            go.GetComponent<Rigidbody2D>().isKinematic = true;
            foreach (System.Type type in more)
            {
                go.AddComponent(type);
            }
            return go.GetComponent<T>();
        }

        static void EclipseArena()
        {
            GameControl gc = Fight.Arena(25);
            // Crates fall over the player only: the enemy is replaced mid-fight.
            GameObject.Find("CrateSpawner").GetComponent<CrateSpawner>().ninjas.Remove(gc.p2Ninja);
            gc.ct.eclipseY = 7;
            GameObject background = Build.Obj("EclipseBackground", null, typeof(SpriteRenderer), typeof(ConstantSize), typeof(Parallax));
            background.GetComponent<SpriteRenderer>().sprite = Build.Sprite("Eclipse");
            background.transform.position = new Vector3(0, 14);
            background.transform.localScale = Vector3.one * 4;

            CutAnimation cut = gc.p1Ninja.weaponData.GetComponent<WeaponData>().weaponScripts[0].cutAnimation;
            GameObject puff = Effect("Puff").gameObject;
            EclipseSwitcher switcher = gc.p2Ninja.gameObject.AddComponent<EclipseSwitcher>();
            switcher.ninjaToSpawn = Eclipse(gc, cut, puff);
            switcher.mergeEffect = puff;
        }

        /// <summary>
        /// The boss hovers where the camera's eclipse mode looks, low enough for a jumping blade.
        /// Its body is its weapon, so it hurts on touch and DisableCollision also keeps its
        /// summons' blades off it as they drop through it.
        /// </summary>
        static Eclipse Eclipse(GameControl gc, CutAnimation cut, GameObject puff)
        {
            GameObject go = Build.Prefab("Eclipse", typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(BoxCollider2D),
                typeof(BoxCollider2D), typeof(Weapon), typeof(WeaponData), typeof(Eclipse));
            go.transform.position = new Vector3(0, gc.ct.eclipseY);
            go.GetComponent<Rigidbody2D>().isKinematic = true;
            // Weapon.Start resizes the first box; the second is the whole body.
            go.GetComponents<BoxCollider2D>()[1].size = new Vector2(4, 4);
            Weapon body = go.GetComponent<Weapon>();
            body.length = 2;
            body.cutAnimation = cut;
            go.GetComponent<WeaponData>().weaponScripts = new[] { body };
            Eclipse eclipse = go.GetComponent<Eclipse>();
            body.ninjaScript = eclipse;
            eclipse.weaponData = go;
            eclipse.health = eclipse.maxHealth = 300;
            eclipse.bodyTex = new[] { Build.Sprite("Eclipse face") };
            // Its eyes follow the player from the moment it appears.
            eclipse.otherNinja = gc.p1Ninja.gameObject;

            eclipse.spawnShadowNinja = new Eclipse.SpawnShadowNinja(eclipse) { shadowNinjas = new[] { Shadow(cut) },
                effect = puff, face = Build.Sprite("Eclipse summons") };
            Boomerang sword = Shot<Boomerang>("EclipseSword");
            sword.GetComponent<BoxCollider2D>().size = new Vector2(2, 0.3f);
            sword.lifeTime = 1.5f;
            sword.trail = Build.Obj("Trail", sword.transform, typeof(SpriteRenderer));
            eclipse.summonSword = new Eclipse.SummonSword(eclipse) { sword = sword, face = Build.Sprite("Eclipse throws") };
            SkyBeam beam = Build.Prefab("SkyBeam", typeof(SpriteRenderer), typeof(SkyBeam)).GetComponent<SkyBeam>();
            beam.GetComponent<SpriteRenderer>().sprite = Build.Sprite("Beam warning");
            beam.beamSprite = Build.Sprite("Sky beam");
            eclipse.summonSkyBeam = new Eclipse.SummonSkyBeam(eclipse) { skyBeam = beam, face = Build.Sprite("Eclipse calls") };
            Projectile laser = Shot<Projectile>("Laser");
            laser.speed = 20;
            laser.lifeTime = 1.5f;
            // The laser move copies these invisible eyes and fades the copy in.
            SpriteRenderer eyes = Build.Obj("Eyes", go.transform, typeof(SpriteRenderer), typeof(Eyes)).GetComponent<SpriteRenderer>();
            eyes.color = Color.clear;
            eyes.GetComponent<Eyes>().eclipse = eclipse;
            eclipse.spawnLaser = new Eclipse.SpawnLaser(eclipse) { laser = laser, eyes = eyes, face = Build.Sprite("Eclipse stares"),
                glowingEyes = Build.Sprite("Glowing eyes"), flare = Build.Sprite("Flare") };
            return eclipse;
        }

        static ShadowNinja Shadow(CutAnimation cut)
        {
            GameObject go = Build.Prefab("ShadowNinja", typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(BoxCollider2D),
                typeof(ShadowNinja), typeof(BaseAIController));
            go.GetComponent<Rigidbody2D>().gravityScale = 2;
            GameObject holder = Build.Obj("WeaponHolder", go.transform);
            Weapon weapon = Build.Add<Weapon>("Weapon", holder.transform);
            weapon.transform.localPosition = new Vector3(0.5f, 0);
            weapon.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(1, 0.2f);
            weapon.cutAnimation = cut;
            holder.AddComponent<WeaponData>().weaponScripts = new[] { weapon };
            ShadowNinja ninja = go.GetComponent<ShadowNinja>();
            weapon.ninjaScript = ninja;
            ninja.weaponData = holder;
            ninja.health = ninja.maxHealth = 30;
            ninja.bodyTex = new[] { Build.Sprite("Shadow") };
            return ninja;
        }
    }
}
