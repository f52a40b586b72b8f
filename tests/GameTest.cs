using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test is a fresh start of the game, with a PlayerPrefs folder of its own
public abstract class GameTest : IDisposable
{
    /// <summary>
    /// A new folder for each test, deleted in Dispose.
    /// </summary>
    protected readonly string dataPath = Path.Combine(Path.GetTempPath(), "yak-tests-" + Guid.NewGuid().ToString("N"));

    protected GameTest()
    {
        Directory.CreateDirectory(dataPath);
        // These variables are shared by the whole process, which is why the tests run one at a
        // time.
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", dataPath);
        // The default language is English. A test that sets LANG again before Start gets another
        // one.
        Environment.SetEnvironmentVariable("LANG", "en_US.UTF-8");
        // What a new process would start with
        GestionData.data = new ObjectData();
        GestionData.objects = GestionData.data.array_Object;
        Paused.PausedGame = 0;
        Plane.Score = 0;
        // A fixed seed, so that random spawns repeat from run to run.
        UnityEngine.Random.InitState(1);
    }

    /// <summary>A saved game prepared by hand, as PlayerPrefs lines key=value.</summary>
    protected void Save(params string[] lines) => File.WriteAllLines(Path.Combine(dataPath, "PlayerPrefs.txt"), lines);

    protected void Start(params string[] saved)
    {
        // With no lines, the prefs file from an earlier Start in the same test is kept.
        if (saved.Length > 0) Save(saved);
        Player.Start();
    }

    protected void Run(params string[] commands)
    {
        foreach (var command in commands) Player.Run(command);
    }

    protected static GameObject Find(string path) => Player.Find(path, false);

    protected static T Get<T>(string path) => Find(path).GetComponent<T>();

    protected static string Scene => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;

    public void Dispose()
    {
        // Any error the game logged fails the test, even if every assert passed.
        Assert.Empty(Host.Errors);
        Directory.Delete(dataPath, true);
    }
}
