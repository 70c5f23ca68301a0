/*
 * Checks the SpawnManager's wave cycle: the wait before each wave, which roster entry each wave
 * uses, the music track and the on-screen texts. remainingAlive is set to zero by hand so that the
 * next wave can start.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WaveTests
{
    [Fact]
    public void AWaveComesAfterWaitToWaveWithItsNumberAndCountShown()
    {
        Play.Load("StartScene");
        var spawner = Play.Spawner;
        // 174 frames show no wave yet, and 12 more start wave 1 with one jellyfish.
        Play.Run(2.9f);
        Assert.Equal(0, spawner.waveCount);
        Play.Run(0.2f);
        Assert.Equal(1, spawner.remainingAlive);
        Assert.Equal(1, Play.Count("Jellyfish(Clone)"));
        Assert.Equal("Wave 1", spawner.waveText.text);
        Assert.Equal("Enemies left: 1", spawner.enemyRemainingText.text);
    }

    [Fact]
    public void WavesOneToFourTakeRosterEntries0321AndTheFifthIsABoss()
    {
        Play.Load("StartScene");
        var spawner = Play.Spawner;
        // Four empty prefabs named E0 to E3 replace the roster so each wave's clones can be told
        // apart by name; a zero spawnInterval lets all of a wave's enemies appear within the 186
        // frames.
        spawner.enemyRoster = Enumerable.Range(0, 4).Select(i => Engine.Prefab(new GameObject("E" + i))).ToArray();
        spawner.spawnInterval = 0;
        // Wave n must spawn n clones of its entry. Earlier clones remain, but each name is used by
        // one wave only, so the counts do not mix.
        foreach (var (wave, entry) in new[] { (1, "E0"), (2, "E3"), (3, "E2"), (4, "E1") })
        {
            spawner.remainingAlive = 0;
            Play.Run(3.1f);
            Assert.Equal(wave, spawner.remainingAlive);
            Assert.Equal(wave, Play.Count(entry + "(Clone)"));
        }
        spawner.remainingAlive = 0;
        Play.Run(3.1f);
        Assert.Equal(1, spawner.remainingAlive);
        Assert.Equal(1, Play.Count("Boss(Clone)"));
    }

    [Fact]
    public void TheBossWavePlaysTheBossTrackAndTheNextWaveTheNormalOne()
    {
        Play.Load("StartScene");
        var spawner = Play.Spawner;
        Assert.Equal("Normal track", spawner._AudioSource.playing.name);
        // Starting the count at 4 makes the next wave the fifth, which is the boss wave.
        spawner.waveCount = 4;
        Play.Run(3.1f);
        Assert.Equal("Boss track", spawner._AudioSource.playing.name);
        spawner.remainingAlive = 0;
        Play.Run(3.1f);
        Assert.Equal("Normal track", spawner._AudioSource.playing.name);
    }

    [Fact]
    public void PlayerSwitchFlipsItsClipsEveryFrame()
    {
        Play.Load("StartScene");
        var source = Play.Find<PlayerSwitch>()._AudioSource;
        var first = source.playing;
        Play.Run(1 / 60f);
        Assert.NotSame(first, source.playing);
        Play.Run(1 / 60f);
        // Two frames bring back the first clip, so the source alternates between its clips.
        Assert.Same(first, source.playing);
    }

    [Fact]
    public void DeductRemainingAliveLowersTheCountShown()
    {
        Play.Load("StartScene");
        Play.Spawner.remainingAlive = 5;
        Play.Spawner.DeductRemainingAlive(3);
        // One frame runs before the text is read, so the label must show 5 − 3 = 2.
        Play.Run(1 / 60f);
        Assert.Equal("Enemies left: 2", Play.Spawner.enemyRemainingText.text);
    }
}
