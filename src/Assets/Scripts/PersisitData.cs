/*
 * PlayerPrefs key names for saved progress and flags, shared so that readers and writers use the
 * same key.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PersonData
{
    public const string maxJsonId = "ZTDZZ1maxJsonId";
    public const string maxStageId = "ZTDZZ1maxStageId";
    public const string maxSectionId = "ZTDZZ1maxSectionId";

    public const string CurrentJsonId = "ZTDZZ1JsonId";
    public const string CurrentStageId = "ZTDZZ1StageId";
    public const string CurrentSectionId = "ZTDZZ1SectionId";

    /// <summary>
    /// IAPManager writes this key as a literal string. Changing any value here leaves data saved
    /// under the old key unread.
    /// </summary>
    public const string isBuy = "ZTDZZ1isBuy";
    public const string isShow = "ZTDZZ1isShow";



    public const string lastMaxStageId = "ZTDZZ1astMaxStageId";
    public const string lastMaxSectionId = "ZTDZZ1lastMaxSectionId";

    public const string Over = "Over";
    public const string First = "First";

}
