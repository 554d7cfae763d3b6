/*
 * Builds each scene's objects in code. Register maps scene names to builder methods, which
 * Host.LoadScene runs after unloading the previous scene. Each builder starts with BuildCommon
 * (sound manager and camera), creates objects with Make, and wires their fields with Set, which
 * finds fields by name through reflection. The game scene's prefabs are children of an inactive
 * Prefabs root, so they stay out of the frame loop until Instantiate copies them. Shot, Explosion,
 * Burst, Hitbox and Door build repeated shapes with the tag, trigger flag and radius that the
 * scripts test.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The two scenes that the scripts name, built as Unity's scene loader would: the plainest set of
/// objects that the scripts look up or are handed, with blank placeholders for the art. A third,
/// "Samples", holds the parts made for other screens and animations.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The keys are the names that Host.LoadScene looks up, both for the first scene and for later
    /// scene switches. A name that is not registered throws KeyNotFoundException there.
    /// </summary>
    public static void Register()
    {
        Host.Scenes["Main Menu"] = BuildMainMenu;
        Host.Scenes["SampleScene"] = BuildSampleScene;
        Host.Scenes["Samples"] = BuildSamples;
    }

    // Makes an object under parent at local (x, y) with the given components.
    public static GameObject Make(string name, Transform parent, float x, float y, params Type[] components)
    {
        // The parent is set before the local position, so (x, y) is relative to the parent, or in
        // world space when parent is null. z is always 0. Components attach in the order given,
        // and that order decides which one Set fills when two components share a field name.
        GameObject gameObject = new GameObject(name);
        gameObject.transform.parent = parent;
        gameObject.transform.localPosition = new Vector3(x, y, 0);
        foreach (Type type in components)
        {
            gameObject.AddComponent(type);
        }
        return gameObject;
    }

    // What the Inspector does: sets a field by name on the first component of an object that has
    // it (or on the given component or struct); a string is read as the field's type.
    public static void Set(object target, string field, object value)
    {
        // A GameObject is searched component by component, in attach order. Anything else, such as
        // a component, a boxed struct or another object, is searched on its own.
        IEnumerable<object> holders = target is GameObject gameObject ? Host.Components(gameObject) : new[] { target };
        foreach (object holder in holders)
        {
            // With these flags, GetField finds fields of any visibility declared on the holder's
            // class, and non-private fields inherited from its bases. It does not find private
            // fields of a base class.
            FieldInfo info = holder.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (info != null)
            {
                // Only a string given for a non-string field is converted, using the invariant
                // culture: the text 0.5 becomes the float 0.5, and 7 becomes the int 7. Any other
                // value is stored as passed, so it must already suit the field's type.
                bool parse = value is string && info.FieldType != typeof(string);
                info.SetValue(holder, parse ? Convert.ChangeType(value, info.FieldType, CultureInfo.InvariantCulture) : value);
                // Only the first holder with the field is set; later components with the same
                // field name keep their values.
                return;
            }
        }
        // Reached when no holder has the field. The command loop reports this as a command that
        // cannot run.
        throw new MissingFieldException(field);
    }

    private static GameObject Label(string name, Transform parent, string text, bool active = true)
    {
        // The text is set while the label is still active, and the active flag is applied last.
        // Hidden labels are therefore complete objects that scripts can be given and show later.
        GameObject label = Make(name, parent, 0, 0, typeof(Text));
        Set(label, "text", text);
        label.SetActive(active);
        return label;
    }

    private static List<T> Blank<T>(string name, int count) where T : UnityEngine.Object, new()
    {
        // Each call makes new blank objects named name1 to name<count>; for example,
        // Blank<Material>("Skin", 10) gives Skin1 to Skin10. Two calls with the same name give
        // separate objects with equal names.
        return Enumerable.Range(1, count).Select(i => new T { name = name + i }).ToList();
    }

    private static void BuildCommon()
    {
        GameObject sound = Make("SoundManager", null, 0, 0, typeof(SoundManager));
        // Entries follow Enum.GetNames, which lists SoundType in value order, so entry i carries
        // the name of the sound whose value is i. Each entry holds one clip named after its sound,
        // and that is the name show prints for an AudioSource.
        Set(sound, "soundList", Enum.GetNames(typeof(SoundType)).Select(n =>
        {
            // entry is held as an object so that, if SoundList is a struct, every Set changes this
            // one boxed value and the cast below returns it. A local of type SoundList would
            // instead be copied into each Set call, and the changes would be lost.
            object entry = new SoundList();
            Set(entry, "name", n);
            Set(entry, "sounds", new[] { new AudioClip { name = n } });
            return (SoundList)entry;
        }).ToArray());
        // Make leaves z at 0, so the camera is moved back afterwards. BuildSampleScene later finds
        // it by this name.
        Make("Main Camera", null, 0, 0, typeof(Camera)).transform.position = new Vector3(0, 0, -10);
    }

    private static void BuildSamples()
    {
        BuildCommon();
        GameObject sample = Make("DropdownSample", null, 0, 0, typeof(DropdownSample));
        Set(sample, "text", Make("Text", null, 0, 0, typeof(TMPro.TextMeshProUGUI)).GetComponent<TMPro.TextMeshProUGUI>());
        Set(sample, "dropdownWithoutPlaceholder", Make("Plain", null, 0, 0, typeof(TMPro.TMP_Dropdown)).GetComponent<TMPro.TMP_Dropdown>());
        GameObject withPlaceholder = Make("WithPlaceholder", null, 0, 0, typeof(TMPro.TMP_Dropdown));
        // The dropdown that is meant to show a placeholder starts with value -1 instead of a
        // choice, and this is set before DropdownSample receives it.
        Set(withPlaceholder, "value", -1);
        Set(sample, "dropdownWithPlaceholder", withPlaceholder.GetComponent<TMPro.TMP_Dropdown>());

        Animator animator = Make("Animated", null, 0, 0, typeof(Animator)).GetComponent<Animator>();
        // The state behaviours are created outside any object and handed to the animator. Each
        // gets the sound it plays: Door1 on entry and ClickUp on exit.
        PlaySoundEnter enter = new PlaySoundEnter();
        Set(enter, "sound", SoundType.Door1);
        animator.AddState(enter);
        PlaySoundExit exit = new PlaySoundExit();
        Set(exit, "sound", SoundType.ClickUp);
        animator.AddState(exit);

        // This fills the inputValidator of the new object's TMP_InputField; Program's type command
        // runs each character through that validator.
        Set(Make("Digits", null, 0, 0, typeof(TMPro.TMP_InputField)), "inputValidator", new TMPro.TMP_DigitValidator());
    }

    private static void BuildMainMenu()
    {
        BuildCommon();
        GameObject menu = Make("Menu", null, 0, 0, typeof(MenuScript));
        // The main menu label starts active, while the shop and settings panels start hidden.
        // MenuScript receives their GameObjects, not their Text components.
        Set(menu, "_mainMenu", Label("MainMenu", menu.transform, "Main Menu"));
        GameObject shop = Label("ShopMenu", menu.transform, "Shop");
        for (int id = 2; id <= 9; id++)
        {
            // Skins 2 to 9 each get a label with a skincheck script whose _id is the skin number.
            // Set is called on the returned component, so the Text on the same object is never
            // searched.
            Set(Label("Skin" + id, shop.transform, "Skin " + id + ": 100 bits").AddComponent<skincheck>(), "_id", id);
        }
        // The shop is hidden only after its skin labels exist, so they are active in their own
        // right but inactive under it. Their scripts do not start until the shop is shown.
        shop.SetActive(false);
        Set(menu, "_shopMenu", shop);
        Set(menu, "_settingsMenu", Label("SettingsMenu", menu.transform, "Settings", false));
        Make("Bits", null, 0, 0, typeof(Text), typeof(currency));

        GameObject selection = Make("SkinSelection", null, 0, 0, typeof(skinselection));
        Set(selection, "_currentMaterial", Make("SkinPreview", null, 0, 0, typeof(MeshRenderer)).GetComponent<MeshRenderer>());
        // Ten blank materials fill the full skin list, and the unlocked list starts empty.
        Set(selection, "_allSkins", Blank<Material>("Skin", 10));
        Set(selection, "_unlockedSkins", new List<Material>());
        for (int id = 1; id <= 5; id++)
        {
            // Five root-level labels start with the text -, and their highscoreText scripts are
            // numbered 1 to 5 by _textID.
            Set(Label("Highscore" + id, null, "-").AddComponent<highscoreText>(), "_textID", id);
        }
    }

    private static void BuildSampleScene()
    {
        BuildCommon();
        // Prefabs is made inactive before any child is added, so every prefab under it stays out
        // of the frame loop. Instantiate copies a prefab as a new root, and because the prefab
        // itself is active, the copy is live.
        Transform prefabs = Make("Prefabs", null, 0, 0).transform;
        prefabs.gameObject.SetActive(false);

        GameObject hit = Make("HitParticle", prefabs, 0, 0);
        GameObject smallBoom = Explosion("SmallBoom", prefabs, 1);
        GameObject enemyBullet = Shot("EnemyBullet", "DA", prefabs, typeof(EBullet));
        Set(enemyBullet, "_hitParticle", hit);
        GameObject enemyRocket = Shot("EnemyRocket", "DA", prefabs, typeof(EnemyRocket));
        Set(enemyRocket, "_boom", Explosion("EnemyBoom", prefabs, 1));
        Set(enemyRocket, "_hitParticle", hit);
        GameObject bossBurst = Burst("BossBurst", prefabs, 0.5f, typeof(BossBurst));
        // Burst does not tag its object, so the boss burst is tagged DA here. The explosions and
        // enemy shots carry the same tag.
        bossBurst.tag = "DA";
        GameObject bit = Make("Bit", prefabs, 0, 0, typeof(CircleCollider2D));
        bit.tag = "Bit";
        // Bit pickups are triggers with a radius of 0.2. The collider is the only component
        // listed, so Set reaches it.
        Set(bit, "isTrigger", true);
        Set(bit, "radius", 0.2f);

        // The enemy prefab carries its movement, shooting and health scripts together. Each Set
        // below fills the first of these components that has the named field.
        GameObject enemy = Make("Enemy", prefabs, 0, 0, typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(EnemyBehavior), typeof(EnemyShooting), typeof(EnemyHealth));
        enemy.tag = "Enemy";
        Hitbox(enemy, 0.6f);
        GameObject mesh = Make("Mesh", enemy.transform, 0, 0, typeof(MeshFilter), typeof(MeshRenderer), typeof(EnemyRotation));
        Set(enemy, "_mesh", mesh.GetComponent<MeshFilter>());
        Set(enemy, "_meshList", Blank<Mesh>("EnemyMesh", 4));
        // These fields point at the prefab's own components and children. Instantiate remaps such
        // references, so each spawned enemy uses its own mesh, shooting, behaviour, barrel and
        // shadow. _rocket, _bullet, _particles and _bit stay pointed at the shared prefabs.
        Set(enemy, "_enemyShooting", enemy.GetComponent<EnemyShooting>());
        Set(enemy, "_enemyBehavior", enemy.GetComponent<EnemyBehavior>());
        Set(enemy, "_barrel", Make("Barrel", enemy.transform, 0, 0.7f));
        Set(enemy, "_shadow", Make("Shadow", enemy.transform, 0, 0));
        Set(enemy, "_rocket", enemyRocket);
        Set(enemy, "_bullet", enemyBullet);
        GameObject enemyDeath = Make("EnemyDeathParticle", prefabs, 0, 0);
        Set(enemy, "_particles", enemyDeath);
        Set(enemy, "_bit", bit);

        GameObject boss = Make("Boss", prefabs, 0, 0, typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(Animator), typeof(BossBehavor), typeof(EnemyHealth));
        boss.tag = "Enemy";
        // The boss's first component with a radius field gets 1, and its hitbox child is a wider
        // trigger of radius 1.1.
        Set(boss, "radius", 1f);
        Hitbox(boss, 1.1f);
        // There are two barrel pairs, both relative to the boss: _barrel1 at (±0.8, 1.2) ahead,
        // and _barrel2 at (±1.4, 0) to the sides.
        Set(boss, "_barrel1", new List<Transform> { Make("Barrel1", boss.transform, -0.8f, 1.2f).transform, Make("Barrel2", boss.transform, 0.8f, 1.2f).transform });
        Set(boss, "_barrel2", new List<Transform> { Make("Barrel3", boss.transform, -1.4f, 0).transform, Make("Barrel4", boss.transform, 1.4f, 0).transform });
        Set(boss, "_missile", enemyRocket);
        Set(boss, "_bullet", enemyBullet);
        Set(boss, "_burst", bossBurst);
        // The boss is given the same enemy prefab that the level manager receives.
        Set(boss, "_enemy", enemy);
        // The value is written 100f because a value that is not a string is stored without
        // conversion.
        Set(boss, "_hp", 100f);
        Set(boss, "_particles", enemyDeath);
        Set(boss, "_bit", bit);

        // The four gun projectiles share the BulletBehaviour script and differ here only in name.
        // Each weapon slot on the player gets its own prefab.
        GameObject pistolBullet = Shot("PistolBullet", "Bullet", prefabs, typeof(BulletBehaviour));
        GameObject smgBullet = Shot("SmgBullet", "Bullet", prefabs, typeof(BulletBehaviour));
        GameObject rifleBullet = Shot("RifleBullet", "Bullet", prefabs, typeof(BulletBehaviour));
        GameObject shotgunShell = Shot("ShotgunShell", "Bullet", prefabs, typeof(BulletBehaviour));
        GameObject bazookaRocket = Shot("BazookaRocket", "Bullet", prefabs, typeof(rocket));
        GameObject missile = Shot("Missile", "Bullet", prefabs, typeof(MissileBehvaior));
        GameObject bounceShot = Shot("BounceShot", "Bullet", prefabs, typeof(ricochet));
        // Every player projectile shares the one hit particle prefab.
        foreach (GameObject shot in new[] { pistolBullet, smgBullet, rifleBullet, shotgunShell, bazookaRocket, missile, bounceShot })
        {
            Set(shot, "_hitParticle", hit);
        }
        Set(bazookaRocket, "_boom", smallBoom);
        Set(missile, "_boom", smallBoom);
        GameObject net = Shot("Net", "Bullet", prefabs, typeof(StunShot));
        Set(net, "_hit", hit);
        Set(net, "_stun", Make("StunParticle", prefabs, 0, 0));
        GameObject bigBomb = Shot("BigBomb", "Bullet", prefabs, typeof(bigbomb));
        Set(bigBomb, "_hitParticle", hit);
        Set(bigBomb, "_boom", Explosion("BigBoom", prefabs, 3));
        // Suck is a trigger of radius 3 with a damage trigger inside it. The damage child's first
        // component that has an enabled field starts with that field set to false.
        GameObject suck = Make("Suck", prefabs, 0, 0, typeof(CircleCollider2D));
        Set(suck, "isTrigger", true);
        Set(suck, "radius", 3f);
        GameObject suckDamage = Make("SuckDamage", suck.transform, 0, 0, typeof(CircleCollider2D), typeof(suck));
        Set(suckDamage, "isTrigger", true);
        Set(suckDamage, "enabled", false);
        GameObject blackHole = Shot("BlackHole", "Bullet", prefabs, typeof(blackHole));
        Set(blackHole, "_p1", Make("BlackHoleP1", prefabs, 0, 0));
        Set(blackHole, "_p2", Make("BlackHoleP2", prefabs, 0, 0));
        Set(blackHole, "_suck", suck);

        GameObject bomb = Make("Bomb", prefabs, 0, 0, typeof(Animator), typeof(Bomb));
        Set(bomb, "_boom", Explosion("Boom", prefabs, 1.5f));
        Set(bomb, "_boomPlus", Explosion("Boom+", prefabs, 2));
        // _speedX and _speedy are set to 0 on the object's first component that has them.
        GameObject revolvingShield = Make("RevolvingShield", prefabs, 0, 0, typeof(ROF), typeof(simplerotate));
        Set(revolvingShield, "_speedX", 0f);
        Set(revolvingShield, "_speedy", 0f);
        // Four orbs sit 1.5 units out on the ±x and ±y axes. The x pair starts active as _r1, and
        // the y pair starts inactive as _r2.
        List<GameObject> orbs = new[] { (1.5f, 0f), (-1.5f, 0f), (0f, 1.5f), (0f, -1.5f) }.Select(p =>
        {
            GameObject orb = Make("Orb", revolvingShield.transform, p.Item1, p.Item2, typeof(CircleCollider2D), typeof(rofdmg));
            Set(orb, "isTrigger", true);
            Set(orb, "_hitParticle", hit);
            return orb;
        }).ToList();
        orbs[2].SetActive(false);
        orbs[3].SetActive(false);
        Set(revolvingShield, "_r1", orbs.Take(2).ToList());
        Set(revolvingShield, "_r2", orbs.Skip(2).ToList());

        // The reward is a trigger with four blank materials in _matlist.
        GameObject reward = Make("Reward", prefabs, 0, 0, typeof(MeshRenderer), typeof(CircleCollider2D), typeof(RewardScript));
        Set(reward, "isTrigger", true);
        Set(reward, "_matlist", Blank<Material>("Reward", 4));
        GameObject weaponCard = Make("WeaponCard", prefabs, 0, 0, typeof(WeaponCards));
        GameObject abilityCard = Make("AbilityCard", prefabs, 0, 0, typeof(UltimateCards));
        // Door prefabs 0 to 3 are built under Prefabs, for the level manager's fields _d0new to
        // _d3new below.
        GameObject[] doorPrefabs = Enumerable.Range(0, 4).Select(id => Door(id, prefabs, 0, 0)).ToArray();

        GameObject level = Make("LevelManager", null, 0, 0, typeof(LevelManager), typeof(EnemySpawner));
        // Three points, B1 to B3, are children of the manager at (-7, -3), (7, 3) and (0, 2).
        Set(level, "_b1", Make("B1", level.transform, -7, -3).transform);
        Set(level, "_b2", Make("B2", level.transform, 7, 3).transform);
        Set(level, "_b3", Make("B3", level.transform, 0, 2).transform);
        Set(level, "_enemy", enemy);
        Set(level, "_boss", boss);
        // The manager and the spawner share one object and are given references to each other. For
        // each field, Set fills the first of the two components that declares it.
        Set(level, "_levelManager", level.GetComponent<LevelManager>());
        Set(level, "_spawner", level.GetComponent<EnemySpawner>());
        for (int id = 0; id < 4; id++)
        {
            // Field names are built from the id; for example, id 2 gives _d2new.
            Set(level, "_d" + id + "new", doorPrefabs[id]);
        }
        Set(level, "_reward", reward);
        Set(level, "_fade", Make("Fade", null, 0, 0, typeof(Animator), typeof(FadeEffect)));

        // The player starts at (0, -4.5), inside the trigger of the entrance door built below.
        GameObject player = Make("PlayerCharacter", null, 0, -4.5f, typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(Animator), typeof(StatScript), typeof(Movement), typeof(WeaponBehaviour), typeof(PlayerCollisionManager));
        player.tag = "Player";
        GameObject body = Make("Body", player.transform, 0, 0, typeof(MeshRenderer), typeof(skinchange));
        Set(body, "_skins", Blank<Material>("Skin", 10));
        Set(body, "_mesh", body.GetComponent<MeshRenderer>());
        StatScript stats = player.GetComponent<StatScript>();
        // The starting loadout names match CardManager's switch cases, so pistol rolls gun 1 and
        // bigbomb rolls ability 1.
        Set(stats, "_m1", "pistol");
        Set(stats, "_m2", "bomb");
        Set(stats, "_space", "bigbomb");
        Set(stats, "_lvl", level.GetComponent<LevelManager>());
        Set(stats, "_deathParticle", Make("DeathParticle", prefabs, 0, 0));
        Set(player, "_rb", player.GetComponent<Rigidbody2D>());
        // The camera is found by name. This works because BuildCommon made it, active, at the
        // start of this build.
        Set(player, "_cam", GameObject.Find("Main Camera").GetComponent<Camera>());
        Set(player, "_weapon", player.GetComponent<WeaponBehaviour>());
        Set(player, "_skills", stats);
        // Set is called on the components themselves because more than one of the player's scripts
        // may have a _stats field. Given the GameObject, Set would fill only the first of them.
        Set(player.GetComponent<WeaponBehaviour>(), "_stats", stats);
        Set(player.GetComponent<PlayerCollisionManager>(), "_stats", stats);
        WeaponBehaviour weapon = player.GetComponent<WeaponBehaviour>();
        Set(weapon, "_pistolBullet", pistolBullet);
        Set(weapon, "_smgBullet", smgBullet);
        Set(weapon, "_rifleBullet", rifleBullet);
        Set(weapon, "_shotgunShell", shotgunShell);
        Set(weapon, "_bazookaRocket", bazookaRocket);
        Set(weapon, "_bomb", bomb);
        Set(weapon, "_missile", missile);
        Set(weapon, "_net", net);
        Set(weapon, "_burst", Burst("Burst", prefabs, 0.3f, typeof(Burst)));
        Set(weapon, "_heal", Make("HealParticle", prefabs, 0, 0));
        Set(weapon, "_bigBomb", bigBomb);
        Set(weapon, "_revolvingShield", revolvingShield);
        Set(weapon, "_blackHole", blackHole);
        Set(weapon, "_bounceShot", bounceShot);
        // The barrel sits 0.7 above the player's centre and, as a child, moves with the player.
        Set(weapon, "_barrel", Make("Barrel", player.transform, 0, 0.7f).transform);
        // The shield is a hidden child, so once shown it follows the player.
        GameObject shield = Make("Shield", player.transform, 0, 0);
        shield.SetActive(false);
        Set(weapon, "_shield", shield);
        Set(weapon, "_shieldParticle", Make("ShieldParticle", prefabs, 0, 0));

        // Three layouts, L1 to L3, sit under the map, tagged Layout and hidden.
        GameObject map = Make("Map", null, 0, 0, typeof(MapBehavior));
        map.tag = "Layouts";
        foreach ((string name, float x, float y) in new[] { ("L1", -4f, 0f), ("L2", 4f, 0f), ("L3", 0f, -1f) })
        {
            GameObject layout = Make(name, map.transform, x, y, typeof(BoxCollider2D));
            layout.tag = "Layout";
            layout.SetActive(false);
        }
        // Seven hidden hazard groups, H1 to H7, each hold one spike trigger at x = 2·id − 8. So
        // H1's spikes are at (-6, -2) and H7's are at (6, -2).
        for (int id = 1; id <= 7; id++)
        {
            GameObject hazzards = Make("H" + id, map.transform, 0, 0);
            GameObject spikes = Make("Spikes", hazzards.transform, 2 * id - 8, -2, typeof(BoxCollider2D), typeof(SpriteRenderer), typeof(Hazzard));
            spikes.tag = "spikes";
            Set(spikes, "isTrigger", true);
            hazzards.SetActive(false);
        }
        // The walls box in the room. The side walls at x ±9.5 are 1 wide and 14 tall around y
        // 0.25, so their inner faces are at x ±9. The bottom wall's upper face is at y -6, and the
        // top wall's lower face is at y 6.5.
        foreach ((string name, float x, float y, float width, float height) in new[] { ("WallLeft", -9.5f, 0.25f, 1f, 14f), ("WallRight", 9.5f, 0.25f, 1f, 14f), ("WallBottom", 0f, -6.5f, 20f, 1f), ("WallTop", 0f, 7f, 20f, 1f) })
        {
            GameObject wall = Make(name, null, x, y, typeof(BoxCollider2D));
            wall.tag = "Walls";
            Set(wall, "size", new Vector2(width, height));
        }
        // The entrance door stands at (0, -6), on the bottom wall's inner face.
        Door(0, null, 0, -6);
        string[] rules = { "Clear the room in 30 s", "Clear the room", "Clear the room with no damage" };
        for (int id = 1; id <= 3; id++)
        {
            // Doors 1 to 3 stand at x = 5·id − 10, that is -5, 0 and 5, at y 5. Each has its exit
            // trigger 1.2 above it, carrying the same id.
            Door(id, null, 5 * id - 10, 5);
            // Each door's rule label is named d1 to d3, the same string as that door's tag, and
            // starts hidden.
            Label("d" + id, null, rules[id - 1], false);
            GameObject exit = Make("Exit" + id, null, 5 * id - 10, 6.2f, typeof(BoxCollider2D), typeof(Exit));
            Set(exit, "isTrigger", true);
            Set(exit, "_exitId", id);
        }

        // The tutorial enemy is a live copy of the enemy prefab at (0, 2). Copying runs its
        // scripts' Awake at once, and as a root object it starts on the first frame.
        GameObject tutorialEnemy = UnityEngine.Object.Instantiate(enemy, new Vector3(0, 2, 0), Quaternion.identity);
        tutorialEnemy.name = "TutorialEnemy";
        // Its mesh renderer is switched off, and Tutorial receives that renderer, not the enemy
        // object, as _enemy.
        MeshRenderer hidden = tutorialEnemy.GetComponentInChildren<MeshRenderer>();
        hidden.enabled = false;
        GameObject tutorial = Make("TutorialTarget", null, -3, 1, typeof(BoxCollider2D), typeof(MeshRenderer), typeof(Tutorial));
        // Only the first of the three tutorial labels starts shown.
        Set(tutorial, "_t1", Label("Tutorial1", tutorial.transform, "Shoot a target"));
        Set(tutorial, "_t2", Label("Tutorial2", tutorial.transform, "Shoot the other target", false));
        Set(tutorial, "_t3", Label("Tutorial3", tutorial.transform, "Defeat the enemy", false));
        Set(tutorial, "_enemy", hidden);
        Set(level, "_tutorial", tutorial);
        GameObject rewardTutorial = Make("RewardTutorialTarget", null, 3, 1, typeof(BoxCollider2D), typeof(MeshRenderer), typeof(rewardTutorial));
        Set(rewardTutorial, "_materials", Blank<Material>("Tutorial", 4));
        // The reward target is given the Tutorial component, not its object.
        Set(rewardTutorial, "_tut", tutorial.GetComponent<Tutorial>());

        GameObject cards = Make("Cards", null, 0, 0, typeof(CardManager));
        Set(cards, "_weaponCard", weaponCard);
        Set(cards, "_abilityCard", abilityCard);

        GameObject hud = Make("Stats", null, 0, 0, typeof(StatsUI));
        Set(hud, "_hp", Label("Hp", hud.transform, "").GetComponent<Text>());
        Set(hud, "_stam", Label("Stamina", hud.transform, "").GetComponent<Text>());
        Set(hud, "_rage", Label("Rage", hud.transform, "").GetComponent<Text>());
        Set(hud, "_level", Label("Level", hud.transform, "").GetComponent<Text>());
        // A second Bits counter sits under the HUD, in addition to the one the main menu makes.
        Make("Bits", hud.transform, 0, 0, typeof(Text), typeof(currency));
        GameObject pause = Make("PauseMenu", null, 0, 0, typeof(PauseMenu));
        Set(pause, "_pauseUI", Label("PauseUI", null, "Paused", false));
        // The pause menu is given the whole Stats HUD object.
        Set(pause, "_stats", hud);

        // The end screen's labels are made while it is active, and then the whole object is hidden
        // at the end.
        GameObject end = Make("EndStats", null, 0, 0);
        GameObject highscore = Make("Highscore", null, 0, 0, typeof(highscore));
        Set(highscore, "_win", Label("WinUI", null, "You win", false));
        Set(highscore, "_lose", Label("LoseUI", null, "You lose", false));
        Set(highscore, "_lvlText", Label("EndLevel", end.transform, ""));
        Set(highscore, "_timeText", Label("EndTime", end.transform, ""));
        Set(highscore, "_endStats", end);
        end.SetActive(false);
    }

    /// <summary>
    /// Every projectile has a body, a circle collider of radius 0.1 and its own script. In this
    /// scene the tag is DA for enemy shots and Bullet for the player's shots.
    /// </summary>
    private static GameObject Shot(string name, string tag, Transform parent, Type script)
    {
        GameObject shot = Make(name, parent, 0, 0, typeof(Rigidbody2D), typeof(CircleCollider2D), script);
        shot.tag = tag;
        Set(shot, "radius", 0.1f);
        return shot;
    }

    private static GameObject Explosion(string name, Transform parent, float radius)
    {
        // Explosions are triggers tagged DA, and their radius sets their reach: 1 for SmallBoom
        // and EnemyBoom, 1.5 and 2 for the bomb's two explosions, and 3 for BigBoom.
        GameObject explosion = Make(name, parent, 0, 0, typeof(CircleCollider2D), typeof(boom));
        explosion.tag = "DA";
        Set(explosion, "isTrigger", true);
        Set(explosion, "radius", radius);
        return explosion;
    }

    // A pulse that ends when its clip leaves its z scale at 0.
    private static GameObject Burst(string name, Transform parent, float length, Type script)
    {
        // Every burst's collider has radius 2; only the clip length differs, 0.5 for BossBurst and
        // 0.3 for the player's Burst.
        GameObject burst = Make(name, parent, 0, 0, typeof(CircleCollider2D), typeof(Animator), script);
        Set(burst, "isTrigger", true);
        Set(burst, "radius", 2f);
        burst.GetComponent<Animator>().SetClip(length, new Vector3(1, 1, 0));
        return burst;
    }

    private static void Hitbox(GameObject owner, float radius)
    {
        // The hitbox is a separate child trigger tagged Enemy Hitbox, so its radius is set apart
        // from the body's collider: 0.6 for the enemy and 1.1 for the boss.
        GameObject hitbox = Make("ballHitbox", owner.transform, 0, 0, typeof(CircleCollider2D));
        hitbox.tag = "Enemy Hitbox";
        Set(hitbox, "isTrigger", true);
        Set(hitbox, "radius", radius);
    }

    // The entrance (id 0) is tall enough to hold the player's start; doors 1 to 3 open by their rule.
    private static GameObject Door(int id, Transform parent, float x, float y)
    {
        // Id 0 gets EntranceDoor, and the other ids get Door. The tag is d plus the id, from d0 to
        // d3.
        GameObject door = Make("Door" + id, parent, x, y, typeof(Animator), typeof(BoxCollider2D), id == 0 ? typeof(EntranceDoor) : typeof(Door));
        door.tag = "d" + id;
        Set(door, "isTrigger", true);
        if (id == 0)
        {
            // A 2 by 4 box centred at (0, -6) spans y -8 to -4, which contains the player's start
            // at y -4.5.
            Set(door, "size", new Vector2(2, 4));
            return door;
        }
        // Doors 1 to 3 get their id and a hidden reward image with four hidden Img children. The
        // image's _id is passed as a float.
        Set(door, "_id", id);
        GameObject image = Make("RewardImg", door.transform, 0, 0, typeof(SpriteRenderer), typeof(RewardImage));
        Set(image, "_id", (float)id);
        List<GameObject> images = Enumerable.Range(0, 4).Select(i => Make("Img" + i, image.transform, 0, 0)).ToList();
        images.ForEach(i => i.SetActive(false));
        Set(image, "_imgs", images);
        image.SetActive(false);
        Set(door, "_rewardImg", image);
        return door;
    }
}
