/*
 * Drives the game's enemies frame by frame through the Play helpers and checks their movement,
 * scoring, damage and counting off. Each test loads StartScene afresh and spawns a prefab taken
 * from the spawner's rosters or from another enemy's fields. It then advances time with Play.Run,
 * which steps round(seconds × 60) frames, and asserts on positions, scores, the number of objects
 * carrying an Image and the counts of named clones. Positions are often compared exactly, so
 * enemies must land precisely on their targets.
 */
using UnityEngine;
using Xunit;

public class EnemyTests
{
    [Fact]
    public void AJellyfishGoesToItsPointWaitsHomesAndGoesOnceTheShipIsGone()
    {
        Play.Load("StartScene");
        var jellyfish = Play.Spawn(Play.Spawner.enemyRoster[0], 0, 6);
        var fsm = jellyfish.GetComponent<JellyfishFSM>();
        // Keeping only the second target point gives the jellyfish a single destination, so the
        // arrival and wait checks compare against one known position.
        fsm.targetTransform = new[] { fsm.targetTransform[1] };
        // 2.5 seconds is 150 frames from (0, 6); the exact equality expects the jellyfish to land
        // on the point, not just near it.
        Play.Run(2.5f);
        Assert.Equal(fsm.targetTransform[0].position, jellyfish.transform.position);
        // 270 more frames still find it parked, so the wait outlasts 420 frames in total; 60
        // frames later it must have dropped below y = 1.
        Play.Run(4.5f);
        Assert.Equal(fsm.targetTransform[0].position, jellyfish.transform.position);
        Play.Run(1);
        Assert.True(jellyfish.transform.position.y < 1);
        GameObject.Destroy(Play.Ship);
        // Two frames after the ship is destroyed the jellyfish must be gone; Unity's overloaded ==
        // makes a destroyed object compare equal to null.
        Play.Run(2 / 60f);
        Assert.True(jellyfish == null);
    }

    [Fact]
    public void AShotJellyfishScores10AndATouchingOneExplodesBothCountedOff()
    {
        Play.Load("StartScene");
        var spawner = Play.Spawner;
        // Two living enemies are counted in so that both removals, the shot one and the touching
        // one, bring the counter to exactly zero.
        spawner.remainingAlive = 2;
        // The harpoon is spawned on the first jellyfish at (3, 0) and the second jellyfish at (0,
        // -4) on the ship, so one frame settles both collisions.
        var shot = Play.Spawn(spawner.enemyRoster[0], 3, 0);
        var harpoon = Play.Spawn(Play.Harpoon, 3, 0);
        var touching = Play.Spawn(spawner.enemyRoster[0], 0, -4);
        Play.Run(1 / 60f);
        Assert.True(shot == null && harpoon == null && touching == null);
        // Only the shot jellyfish scores; the touching one costs an icon, leaving 2, and its
        // single explosion appears at the ship's position.
        Assert.Equal(10, Play.Ship.GetComponent<PlayerScore>().score);
        Assert.Equal(0, spawner.remainingAlive);
        Assert.Equal(2, Play.Icons);
        Assert.Equal(1, Play.Count("Explosion(Clone)"));
        Assert.Equal(Play.Ship.transform.position, Play.Named("Explosion(Clone)").transform.position);
    }

    [Fact]
    public void AnOctopusSpawnsALittleOctopusAtEachPointEveryFireRate()
    {
        Play.Load("StartScene");
        Play.Ship.transform.position = new Vector3(6.4f, -5);
        var octopus = Play.Spawn(Play.Spawner.enemyRoster[1], 0, 6);
        var fsm = octopus.GetComponent<OctopusFSM>();
        fsm.targetTransform = new[] { fsm.targetTransform[1] };
        // Seven seconds bring no little octopus yet; the loop then steps one frame at a time for
        // up to 60 frames and stops at the first spawn, so the first release is found without
        // fixing its frame.
        Play.Run(7);
        Assert.Equal(0, Play.Count("Little octopus(Clone)"));
        for (int i = 0; i < 60 && Play.Count("Little octopus(Clone)") == 0; i++) Play.Run(1 / 60f);
        // At that first release, one little octopus must stand exactly on each spawn point.
        foreach (var point in fsm.jfSpawnPoint)
        {
            Assert.Contains(Engine.objects, o => o.name == "Little octopus(Clone)" && o.transform.position == point.position);
        }
        // After 186 more frames the total must be exactly 6, so this check pins both the repeat
        // interval and the number of spawn points.
        Play.Run(3.1f);
        Assert.Equal(6, Play.Count("Little octopus(Clone)"));
    }

    [Fact]
    public void ALittleOctopusHomesScores3WhenShotAndDamagesOnTouch()
    {
        Play.Load("StartScene");
        // The little octopus prefab comes from the octopus's jellyfishSpawn field rather than from
        // the enemy roster.
        var prefab = Play.Spawner.enemyRoster[1].GetComponent<OctopusFSM>().jellyfishSpawn;
        var little = Play.Spawn(prefab, 0, 2);
        // 60 frames after spawning at (0, 2) it must sit exactly at (0, 0.5); the harpoon is then
        // placed on that point.
        Play.Run(1);
        Assert.Equal(new Vector3(0, 0.5f), little.transform.position);
        var harpoon = Play.Spawn(Play.Harpoon, 0, 0.5f);
        Play.Run(1 / 60f);
        Assert.True(little == null && harpoon == null);
        Assert.Equal(3, Play.Ship.GetComponent<PlayerScore>().score);
        // A second one spawned on the ship costs an icon, leaving 2.
        Play.Spawn(prefab, 0, -4);
        Play.Run(1 / 60f);
        Assert.Equal(2, Play.Icons);
    }

    [Fact]
    public void TheBossEntersIdlesThenSweepsLeftAndRightShootingAtTheShip()
    {
        Play.Load("StartScene");
        // With the ship at (6, -4), its direction from the boss's entry point is far from straight
        // down, which the aim check below relies on.
        Play.Ship.transform.position = new Vector3(6, -4);
        var boss = Play.Spawn(Play.Spawner.bossRoster[0], 2, 6);
        boss.GetComponent<BossFSM>().fireRate = 10;
        Play.Run(1.5f);
        var entered = boss.transform.position;
        // After 90 frames the boss must be within 0.5 of (0, 3), and its position must then stay
        // unchanged for the next 60 frames.
        Assert.True(Vector2.Distance(entered, new Vector2(0, 3)) < 0.5f);
        Play.Run(1);
        Assert.Equal(entered, boss.transform.position);
        Play.Run(2);
        Assert.True(boss.transform.position.x < -3);
        var flown = Play.Named("Boss shot(Clone)").transform.position - boss.transform.position;
        Assert.True((flown.normalized - (Play.Ship.transform.position - entered).normalized).magnitude < 0.05f);
        // Three more seconds must carry the boss back past x = 2, the other side of its sweep.
        Play.Run(3);
        Assert.True(boss.transform.position.x > 2);
    }

    [Fact]
    public void TheBossDiesAfter20HitsOrOnTouchingTheShipCountedOffEitherWay()
    {
        Play.Load("StartScene");
        var spawner = Play.Spawner;
        // Set to 2 so that the shot-down boss and the touching boss each count off one.
        spawner.remainingAlive = 2;
        var boss = Play.Spawn(spawner.bossRoster[0], 0, 3);
        // One harpoon per frame lands on the boss's current position; it must survive 19 of them
        // and be gone after the 20th, with 200 points scored in total.
        for (int i = 0; i < 20; i++)
        {
            Assert.True(boss != null);
            Play.Spawn(Play.Harpoon, boss.transform.position.x, boss.transform.position.y);
            Play.Run(1 / 60f);
        }
        Assert.True(boss == null);
        Assert.Equal(200, Play.Ship.GetComponent<PlayerScore>().score);
        Assert.Equal(1, spawner.remainingAlive);
        // A boss that touches the ship also dies, counts off the second enemy, costs an icon and
        // leaves its explosion at the ship's position.
        var touching = Play.Spawn(spawner.bossRoster[0], 0, -4);
        Play.Run(1 / 60f);
        Assert.True(touching == null);
        Assert.Equal(0, spawner.remainingAlive);
        Assert.Equal(2, Play.Icons);
        Assert.Equal(Play.Ship.transform.position, Play.Named("Explosion(Clone)").transform.position);
    }

    [Fact]
    public void AnEnemyShotIsShotDownFor1AndExplodesOnTheShip()
    {
        Play.Load("StartScene");
        // Spawning the second boss provides a BossStateMachine from which the bullet prefab is
        // taken.
        Play.Spawn(Play.Spawner.bossRoster[1], 0, 6);
        var bullet = Play.Find<BossStateMachine>().bullet;
        var shot = Play.Spawn(bullet, 3, 0);
        var harpoon = Play.Spawn(Play.Harpoon, 3, 0);
        var touching = Play.Spawn(bullet, 0, -4);
        Play.Run(1 / 60f);
        // Unlike the jellyfish case, the harpoon survives hitting a bullet, and the bullet scores
        // 1.
        Assert.True(shot == null && harpoon != null && touching == null);
        Assert.Equal(1, Play.Ship.GetComponent<PlayerScore>().score);
        Assert.Equal(2, Play.Icons);
        Assert.Equal(1, Play.Count("Explosion(Clone)"));
        Assert.Equal(Play.Ship.transform.position, Play.Named("Explosion(Clone)").transform.position);
    }

    [Fact]
    public void TheWaypointBossClosesOnItsSweepingWaypointAndFiresAHomingBulletEvery300Frames()
    {
        Play.Load("StartScene");
        Play.Spawn(Play.Spawner.bossRoster[1], 0, 6);
        var boss = Play.Find<BossStateMachine>();
        var waypoint = Play.Find<WaypointMovement>();
        // After 150 frames the waypoint is exactly at (0, 3); 90 frames later both the waypoint
        // and the boss are left of centre.
        Play.Run(2.5f);
        Assert.Equal(new Vector3(0, 3), waypoint.transform.position);
        Play.Run(1.5f);
        Assert.True(waypoint.transform.position.x < -2 && boss.transform.position.x < -1);
        // 299/60 − 4 seconds rounds to 59 frames, making 299 frames since the spawn with no
        // bullet; the 300th frame fires the first one.
        Play.Run(299 / 60f - 4);
        Assert.Equal(0, Play.Count("Bullet(Clone)"));
        Play.Run(1 / 60f);
        Assert.Equal(1, Play.Count("Bullet(Clone)"));
        // The ship moves to (5, -4), and within 180 frames the bullet must reach it there, leaving
        // 2 icons.
        Play.Ship.transform.position = new Vector3(5, -4);
        Play.Run(3);
        Assert.Equal(2, Play.Icons);
        // 599 frames after the spawn the first bullet is gone and none is present; frame 600 fires
        // the second.
        Play.Run(119 / 60f);
        Assert.Equal(0, Play.Count("Bullet(Clone)"));
        Play.Run(1 / 60f);
        Assert.Equal(1, Play.Count("Bullet(Clone)"));
        // A minute at 10 frames a second: the lerp step passes the whole gap, and the boss stays on.
        for (int i = 0; i < 600; i++) Engine.Step(0.1f);
        Assert.True(Vector2.Distance(boss.transform.position, waypoint.transform.position) < 2);
    }
}
