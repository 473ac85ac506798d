/*
 * A lazily created key-to-text table for UI strings. Init picks a language name from the system
 * language, loads the Resources text asset of that name and parses each key=value line. Read does
 * the same from a StreamingAssets file without clearing the table. GetValue returns the stored
 * text, or null when the key is absent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

public class LocalizationManager
{
    private Dictionary<string, string> dic = new Dictionary<string, string>();   private static LocalizationManager _instance;
    public static LocalizationManager GetInstance
    {
        get {
            if (_instance == null)
            {
                _instance = new LocalizationManager();
            }
            return _instance;
        }
    }

    public const string chinese = "Chinese";
    public const string english = "English";
    const string japanese = "English";
    const string russian = "English";

    //取得当前选中的语言
    public static string GetLanguage()
    {
        // Chinese and ChineseSimplified map to "Chinese". Every other language maps to "English",
        // Japanese included, because the japanese constant also holds "English".
        if (Application.systemLanguage == SystemLanguage.Chinese)
        {
            return chinese;
        }

        if (Application.systemLanguage == SystemLanguage.ChineseSimplified)
        {
            return chinese;
        }

        if (Application.systemLanguage == SystemLanguage.English)
        {
            return english;
        }

        if (Application.systemLanguage == SystemLanguage.Japanese)
        {
            return japanese;
        }

        return english;
    }

    public string language;


    public void Init()
    {
        dic.Clear();
        language = GetLanguage();
        Debug.Log(language);
        // An asset named exactly Chinese or English must exist under a Resources folder, since its
        // text is read right away.
        TextAsset textAsset = Resources.Load<TextAsset>(language);
        string[] str = textAsset.text.Split('\n');
        foreach (var item in str)
        {
            //item 行数据
            if (item != null && item.Contains("="))
            {
                // Only the text before the first '=' becomes the key, and the text between the
                // first and second '=' becomes the value, so "title=Hi" stores "title" → "Hi". A
                // key seen again keeps its first value.
                string[] k = item.Split('=');
                if (!dic.ContainsKey(k[0]))
                {
                    dic.Add(k[0], k[1]);
                }
            }
        }
    }


    public string GetValue(string key)
    {
        if (!dic.ContainsKey(key))
        {
            return null;
        }
        string str = null;
        dic.TryGetValue(key, out str);
        return str;
    }

    public IEnumerator Read()
    {
        // The file name is the bare language string with no extension. Keys already in the table,
        // for example from Init, keep their value.
        UnityWebRequest unity = UnityWebRequest.Get(Application.streamingAssetsPath + "/" + language);
        yield return unity.SendWebRequest();
        string[] str = unity.downloadHandler.text.Split('\n');
        foreach (var item in str)
        {
            //item 行数据
            if (item != null && item.Contains("="))
            {
                string[] k = item.Split('=');
                if (k[0] != null && !dic.ContainsKey(k[0]))
                {
                    dic.Add(k[0], k[1]);
                }
            }
        }
    }

}
