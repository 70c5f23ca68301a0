using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is one static world, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Loads the start's scenes with PlayerPrefs of the test's own, and runs frames.
static class Play
{
    public static void Load(string scene)
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS", Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs"));
        Input.axes.Clear();
        Input.keys.Clear();
        Engine.quit = false;
        Scenes.Register();
        Reload(scene);
    }

    // Loads a scene, keeping PlayerPrefs, and runs its first frame.
    public static void Reload(string scene)
    {
        Engine.Load(scene);
        Engine.Step();
    }

    public static void Run(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds * 60); i++) Engine.Step();
    }

    public static T Find<T>() => Engine.objects.Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);

    public static int Count(string name) => Engine.objects.Count(o => o.name == name);

    public static GameObject Named(string name) => Engine.objects.Find(o => o.name == name);

    public static int Icons => Engine.objects.Count(o => o.GetComponent<Image>() != null);

    public static GameObject Ship => GameObject.FindGameObjectWithTag("Player");

    public static SpawnManager Spawner => Find<SpawnManager>();

    public static GameObject Harpoon => Ship.GetComponent<HarpoonShots>().harpoons;

    public static GameObject Spawn(GameObject prefab, float x, float y) => GameObject.Instantiate(prefab, new Vector3(x, y), Quaternion.identity);
}
