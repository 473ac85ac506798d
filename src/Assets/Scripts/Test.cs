/*
 * On Start, copies the data that GameDataManager has parsed into two ScriptableObject assets.
 */
using UnityEngine;


/// <summary>
/// 将解析好的json数据存到资源文件里，便于以后使用
/// </summary>
public class Test : MonoBehaviour
{
    public JsonDataGrounp jsonData;
    public StageDataGrounp stageConfig;
    void Start()
    {
        Init();
    }

    public void Init()
    {
        JsonData();
        StageConfig();
    }

    public void JsonData()
    {
        // Assigns the same list object, so later additions to jsonDataList also appear in the
        // asset.
        jsonData.jsonDataGrounp = GameDataManager.Instance.jsonDataList;
    }

    /// <summary>
    /// 存储StageConfig表里的数据
    /// </summary>
    public void StageConfig()
    {
        // Appends, so each run adds another entry, and the asset's list must not be null.
        stageConfig.stageConfig.Add(GameDataManager.Instance.stageConfig);
    }
}
