/*
 * Writes any JsonUtility-serializable value to a file as JSON and reads it back; GetData throws if
 * no file exists at path.
 */
using System.IO;
using UnityEngine;




public class GameTool 
{
    public static void Save<T>(string path, T data)
    {
        if (!File.Exists(path))
        {
            File.Create(path).Dispose();
        }

        string str = JsonUtility.ToJson(data);
        File.WriteAllText(path, str);
    }

    public static T GetData<T>(string path)
    {

        string jsonStr = File.ReadAllText(path);
        return JsonUtility.FromJson<T>(jsonStr);
    }
}
