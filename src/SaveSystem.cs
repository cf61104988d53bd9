using System.IO;
using UnityEngine;


public static class SaveSystem
{
    /// <summary>
    /// The save file lives in the per-user persistent data folder and survives app updates.
    /// </summary>
    static string path = Application.persistentDataPath + "/GameData.fun";


    public static void SaveData(GameData data)
    {
        string json = JsonUtility.ToJson(data);
        // Writes the whole file each time; the last save wins.
        File.WriteAllText(path, json); //create file/ override existing one
    }

    public static GameData LoadData()
    {
        if (File.Exists(path))
        {
            try
            {
                // JsonUtility throws ArgumentException on bad JSON, which falls back to defaults.
                return JsonUtility.FromJson<GameData>(File.ReadAllText(path));
            }
            catch (System.ArgumentException)
            {
                // Unreadable save file, start fresh
                return new GameData();
            }
        }
        else
        {
            // Create a new one if nothing is in place
            return new GameData();
        }
    }
}
