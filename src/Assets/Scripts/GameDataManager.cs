/*
 * A lazily created, process-wide holder for level data parsed with JsonUtility. Each UpdateData
 * call appends one parsed JsonData to jsonDataList, and UpdateStageNum replaces stageConfig.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

public class GameDataManager
{
    private static GameDataManager m_instance;

    public static GameDataManager Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new GameDataManager();
            }
            return m_instance;
        }
    }

    [SerializeField]
    public List<JsonData> jsonDataList = new List<JsonData>();
    [SerializeField]
    public StageConfigData stageConfig;
    private JsonData jsonData = new JsonData();

    /// <summary>
    /// Returns 0 and changes nothing for null or empty text, and returns 1 otherwise. The same text
    /// passed twice is appended twice.
    /// </summary>
    public int UpdateData(string json)
    {
        if (string.IsNullOrEmpty(json))
        {
            return 0;
        }
        jsonData = JsonUtility.FromJson<JsonData>(json);
        jsonDataList.Add(jsonData);
        return 1;
    }


    public int UpdateStageNum(string json)
    {
        if (string.IsNullOrEmpty(json))
        {
            return 0;
        }
        stageConfig = JsonUtility.FromJson<StageConfigData>(json);
        return 1;
    }

  
}
