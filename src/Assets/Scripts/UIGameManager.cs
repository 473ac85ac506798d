/*
 * Sits on the Canvas and wires up the panels in Awake. Awake publishes this component as the
 * shared instance, reads the purchase and review flags from PlayerPrefs (0 when never saved), and
 * starts localization. It then maps each PanelName to the BasePanel on the child of the same name,
 * and OpenPanel and its shortcuts show panels through that map.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 挂载在Canvas上，管理其下的各个Panel
/// </summary>
public class UIGameManager : MonoBehaviour
{
    public static UIGameManager _instance;

    public Dictionary<PanelName, BasePanel> panelList = new Dictionary<PanelName, BasePanel>();
    public AudioSource audioSource;
    public int isBuy;
    public int isShow;
    public bool openHit;

    void Awake()
    {
        _instance = this;
        isBuy = PlayerPrefs.GetInt(PersonData.isBuy);
        isShow = PlayerPrefs.GetInt(PersonData.isShow);
        LocalizationManager.GetInstance.Init();
        foreach (PanelName name in Enum.GetValues(typeof(PanelName)))
        {
            // Each PanelName needs a child of that name, or Find returns null and Awake throws
            // here.
            panelList.Add(name, transform.Find(name.ToString()).GetComponent<BasePanel>());
        }
    }

    public void OpenPanel(PanelName name)
    {
        panelList[name].Show();
    }

    public void OpenHit()
    {
        OpenPanel(PanelName.Hit);
    }

    public void OpenAnswer()
    {
        OpenPanel(PanelName.Answer);
    }

    //打开商店里本应用的评价页
    public void Comment()
    {
        Application.OpenURL("market://details?id=" + Application.identifier);
    }
}
