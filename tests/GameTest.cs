using System.IO;
using System.Reflection;
using NUnit.Framework;
using UnityEngine;
using UnityEngine.SceneManagement;

// Each test starts from a clean save file, clean PlayerPrefs and a seeded Random, and loads its scene
// through the example's scene code.
public abstract class GameTest
{
    protected static string SavePath => Application.persistentDataPath + "/GameData.fun";

    protected static string Scene => SceneManager.GetActiveScene().name;

    [SetUp]
    public void Clean()
    {
        File.Delete(SavePath);
        PlayerPrefs.DeleteAll();
        Random.InitState(1);
    }

    // Loads the scene and runs its first frame.
    protected static void Load(string scene)
    {
        Scenes.Start(scene);
        Engine.Frame();
    }

    protected static T Find<T>() where T : Object => Object.FindObjectOfType<T>();

    protected static T[] FindAll<T>() where T : Object => Object.FindObjectsOfType<T>();

    // Runs frames until one is there, for 20 s at the most.
    protected static T WaitFor<T>() where T : Object
    {
        for (int frame = 0; frame < 1000 && Find<T>() == null; frame++)
            Engine.Frame();
        Assert.That(Find<T>() != null, typeof(T).Name + " never came");
        return Find<T>();
    }

    protected static T Field<T>(object target, string name) =>
        (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(target);

    protected static void Click<T>(string button) where T : MonoBehaviour
    {
        typeof(T).GetMethod(button).Invoke(Find<T>(), null);
        Engine.Frame();
    }

    protected static void Save(int lastScore, int[] highScores, string[] highNames)
    {
        var data = new GameData { lastScore = lastScore };
        data.highScores.Clear();
        data.highScores.AddRange(highScores);
        data.highNames.Clear();
        data.highNames.AddRange(highNames);
        SaveSystem.SaveData(data);
    }
}
