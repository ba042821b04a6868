/*
 * base for the scene tests. Each instance gets a fresh root and captures console output in log,
 * and it resets PlayerPrefs and the Store and AppLovin stubs before booting. Parallel runs are
 * disabled for the assembly because Application.dataPath, the console and PlayerPrefs are shared
 * by all tests.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// the example's first scene, booted from a temporary data folder holding src/'s data files
/// </summary>
public abstract class SceneTest : IDisposable
{
    /// <summary>
    /// a new GUID per test instance, so tests never share files.
    /// </summary>
    protected readonly string root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
    protected readonly StringWriter log = new StringWriter();

    protected SceneTest()
    {
        Application.dataPath = Path.Combine(root, "Assets");
        foreach (var file in new[] { "Resources/config.txt", "Plugins/Android/AndroidManifest.xml", "Plugins/Android/GoogleMobileAdsPlugin/AndroidManifest.xml", "google-services.json" })
        {
            Directory.CreateDirectory(Path.GetDirectoryName(DataPath(file)));
            // the path is relative to the working directory, four levels up into src; Copy throws
            // if a source file is missing.
            File.Copy(Path.Combine("../../../../src", file), DataPath(file));
        }
        Directory.CreateDirectory(Path.Combine(root, "OutAssts/ProjectsData"));
        // tests search this captured output for the messages they expect.
        Console.SetOut(log);
        PlayerPrefs.DeleteAll();
        Store.Paid = false;
        AppLovin.FailLoads = false;
        FirstScene.Load();
        // one 0.1 second frame after boot, so first-frame work has run before a test starts.
        Run(0.1f);
    }

    protected string DataPath(string file)
    {
        return Path.Combine(Application.dataPath, file);
    }

    protected static void Run(float seconds)
    {
        // steps 0.1 second frames until the summed time reaches seconds, so Run(1) runs about ten
        // frames.
        for (float time = 0; time < seconds; time += 0.1f)
            Engine.Frame(0.1f);
    }

    public void Dispose()
    {
        // the recursive delete removes everything the test wrote under root.
        Directory.Delete(root, true);
    }
}
