// The game's two scenes, built in code from the game's classes where Unity would load its scene
// files. Registered with the engine stand-in, so that SceneManager.LoadScene finds them.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    // The current scene's StartGame, whose Start and Quit buttons the start clicks.
    public static StartGame buttons;

    /// <summary>
    /// Must run before the first Engine.Load, which calls the builder stored under the scene's
    /// name; a name that was never registered makes the dictionary lookup throw
    /// KeyNotFoundException.
    /// </summary>
    public static void Register()
    {
        Engine.scenes["Menu"] = Menu;
        Engine.scenes["StartScene"] = StartScene;
    }

    static void Menu()
    {
        var menu = new GameObject("Menu");
        // Each builder overwrites buttons, so the console's start and quit commands act on the
        // StartGame of whichever scene was built last.
        buttons = menu.AddComponent<StartGame>();
        // The menu's one object carries both the Leaderboards and the Text it is given, so
        // whatever goes into that Text shows in the status line's text list.
        menu.AddComponent<Leaderboards>().highscoreplaceholder = menu.AddComponent<Text>();
    }

    static void StartScene()
    {
        Make("Main Camera", 0, 0, "MainCamera").AddComponent<Camera>();
        var ui = Make("UI", 0, 0).AddComponent<UIManager>();
        // Three icons, one for each of PlayerHealth's three starting lives.
        ui.healthIcons = new[] { Icon(), Icon(), Icon() };
        // Shared by every enemy prefab through Enemy; baseFSM.Start picks one of these three
        // indexes at random for each enemy.
        var targets = new[] { Make("Target", -4, 1).transform, Make("Target", 0, 1.5f).transform, Make("Target", 4, 1).transform };
        Make("WP", 0, 3, "WP");
        Make("WP_Left", -5, 3, "WP_Left");
        Make("WP_Right", 5, 3, "WP_Right");
        var leftWall = Make("Left wall", -6, 3).transform;
        var rightWall = Make("Right wall", 6, 3).transform;

        // Prefabs are built like scene objects and then taken off the live list, so they run no
        // scripts and touch no collider until Instantiate copies them.
        var explosion = Prefab("Explosion");
        explosion.AddComponent<Lifetime>().lifeDuration = 1;
        var harpoon = Prefab("Harpoon", 0.2f, "Playerbullet");
        harpoon.AddComponent<HarpoonShotsMovement>().speed = 12;
        harpoon.AddComponent<Lifetime>().lifeDuration = 1.5f;

        // Tagged Player so that baseFSM.Start and the status line find the ship through
        // FindGameObjectWithTag.
        var ship = Make("Ship", 0, -4, "Player", 0.5f);
        ship.AddComponent<Rigidbody2D>();
        ship.AddComponent<PlayerMovementScript>().movementSpeed = 5;
        var shots = ship.AddComponent<HarpoonShots>();
        shots.harpoons = harpoon;
        shots.harpoonsOrigin = ship;
        shots.fireRate = 0.25f;
        ship.AddComponent<PlayerScore>();
        ship.AddComponent<PlayerHealth>().uiManager = ui;

        var littleOctopus = Prefab("Little octopus", 0.3f);
        // Not on either of the spawner's rosters; it reaches the scene only as the octopus's
        // jellyfishSpawn.
        Enemy(littleOctopus.AddComponent<LittleOctopusFSM>(), targets, 1.5f);
        littleOctopus.AddComponent<LittleOctopusCollider>();
        var jellyfish = Prefab("Jellyfish", 0.4f);
        Enemy(jellyfish.AddComponent<JellyfishFSM>(), targets, 2);
        jellyfish.AddComponent<JellyfishCollider>().explosionPlayer = explosion;
        var octopus = Prefab("Octopus", 0.6f);
        var octopusFSM = octopus.AddComponent<OctopusFSM>();
        Enemy(octopusFSM, targets, 2);
        octopusFSM.fireRate = 3;
        octopusFSM.jellyfishSpawn = littleOctopus;
        // The spawn points are children of the octopus prefab, so Instantiate copies them, moves
        // them with the copy and points the copy's jfSpawnPoint at its own points: an octopus
        // placed at (2, 6) has them at (1, 5.5), (2, 5) and (3, 5.5).
        octopusFSM.jfSpawnPoint = new[] { Child(octopus, "Spawn point", -1, -0.5f), Child(octopus, "Spawn point", 0, -1), Child(octopus, "Spawn point", 1, -0.5f) };
        octopus.AddComponent<JellyfishCollider>().explosionPlayer = explosion;

        var bossShot = Prefab("Boss shot", 0.3f);
        bossShot.AddComponent<ProjectileScript>();
        bossShot.AddComponent<EnemyShotCollider>().explosionPlayer = explosion;
        bossShot.AddComponent<Lifetime>().lifeDuration = 3;
        var boss = Prefab("Boss", 1);
        var bossFSM = boss.AddComponent<BossFSM>();
        bossFSM.projectile = bossShot;
        bossFSM.moveSpeed = 3;
        bossFSM.idleTime = 2;
        bossFSM.fireRate = 1;
        boss.AddComponent<BossCollider>().explosionPlayer = explosion;

        var bullet = Prefab("Bullet", 0.3f);
        bullet.AddComponent<BulletMovement>();
        bullet.AddComponent<EnemyShotCollider>().explosionPlayer = explosion;
        bullet.AddComponent<Lifetime>().lifeDuration = 4;
        var waypointBoss = Prefab("Waypoint boss");
        // The Boss child is built with no radius, so the collider it needs is added at the end of
        // this block.
        var bossMachine = Child(waypointBoss, "Boss", 0, 0).gameObject;
        var waypoint = Child(waypointBoss, "Waypoint", 0, -3).gameObject.AddComponent<WaypointMovement>();
        // Instantiate remaps only references into the copied prefab: boss and machine.waypoint
        // then lead to the copy's own children, while the walls and the bullet prefab stay shared.
        waypoint.boss = bossMachine;
        waypoint.leftWall = leftWall;
        waypoint.rightWall = rightWall;
        var machine = bossMachine.AddComponent<BossStateMachine>();
        machine.waypoint = waypoint.gameObject;
        machine.bullet = bullet;
        machine.moveTime = 2;
        bossMachine.AddComponent<JellyfishCollider>().explosionPlayer = explosion;
        bossMachine.AddComponent<Collider2D>().radius = 1;

        var spawner = Make("SpawnManager", 0, 0, "Spawnmanager").AddComponent<SpawnManager>();
        spawner.waveText = Make("Wave text", 0, 0).AddComponent<Text>();
        spawner.enemyRemainingText = Make("Enemies text", 0, 0).AddComponent<Text>();
        spawner.spawnPoint = Make("Spawn point", 0, 6).transform;
        spawner.waitToWave = 3;
        spawner.spawnInterval = 1;
        spawner.enemyRoster = new[] { jellyfish, octopus, jellyfish, octopus };
        spawner.bossRoster = new[] { boss, waypointBoss };
        spawner._AudioSource = spawner.gameObject.AddComponent<AudioSource>();
        spawner._AudioClip1 = new AudioClip { name = "Normal track" };
        spawner._AudioClip2 = new AudioClip { name = "Boss track" };
        var playerSwitch = Make("PlayerSwitch", 0, 0).AddComponent<PlayerSwitch>();
        playerSwitch._AudioSource = playerSwitch.gameObject.AddComponent<AudioSource>();
        playerSwitch._AudioClip1 = new AudioClip { name = "Switch clip 1" };
        playerSwitch._AudioClip2 = new AudioClip { name = "Switch clip 2" };
        buttons = Make("Buttons", 0, 0).AddComponent<StartGame>();
    }

    /// <summary>
    /// Every new GameObject joins Engine.objects, so what Make returns is live in the scene being
    /// built; a radius of zero adds no collider, which leaves the object out of every overlap test.
    /// </summary>
    static GameObject Make(string name, float x, float y, string tag = "Untagged", float radius = 0)
    {
        var obj = new GameObject(name) { tag = tag };
        obj.transform.position = new Vector3(x, y);
        if (radius > 0) obj.AddComponent<Collider2D>().radius = radius;
        return obj;
    }

    static GameObject Prefab(string name, float radius = 0, string tag = "Untagged") => Engine.Prefab(Make(name, 0, 0, tag, radius));

    /// <summary>
    /// Prefabs are built at the origin, so x and y are the child's offset from its parent; the
    /// child is taken off the live list before it is parented.
    /// </summary>
    static Transform Child(GameObject prefab, string name, float x, float y)
    {
        var child = Engine.Prefab(Make(name, x, y));
        child.transform.SetParent(prefab.transform);
        return child.transform;
    }

    static Image Icon() => Make("Health icon", 0, 0).AddComponent<Image>();

    /// <summary>
    /// The target points are scene objects outside the prefab, so Remap leaves them as they are in
    /// the copied array and every spawned enemy shares the same three points.
    /// </summary>
    static void Enemy(baseFSM fsm, Transform[] targets, float speed)
    {
        fsm.targetTransform = targets;
        fsm.movementSpeed = speed;
    }
}
