/*
 * Serializable classes that JsonUtility fills from level JSON. A JsonData holds stages, each
 * StageData holds sections, and StageConfigData lists per-stage path strings and section counts.
 * JsonUtility matches fields to JSON keys by name, so renaming a field stops it being filled.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections.Generic;

[Serializable]
public class JsonData
{
    [SerializeField]
    public List<StageData> stage;

}

[Serializable]
public class StageData
{
    public int stageId;

    public string stageName;

    public string illust;

    [SerializeField]
    public List<SectionData> section;

    public bool isStageOpen = false;
}

[Serializable]
public class SectionData
{
    public int sectionId;

    public string sectionName;

    public string question;

    public string answer;

    public string hint;

    public int answer_x;

    public int answer_y;

    public int answer_w;

    public int answer_h;

    public string answer_image;

    public bool isHint = false;

    public bool isSectionOpen = false;

    public bool isPrefect = false;



}


[Serializable]
public class StageConfigData
{
    public int stageNum;
    [SerializeField]
    public List<UseStageData> stage;

}

[Serializable]
public class UseStageData
{
    public int stageId;

    public string CnStagePath;

    public string EnStagePath;

    public string RuStagePath;

    public int sectionNum;
}
