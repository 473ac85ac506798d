/*
 * Asset holding a list of parsed JsonData objects; Test fills it from GameDataManager.
 */
using System.Collections.Generic;
using UnityEngine;

public class JsonDataGrounp : ScriptableObject
{
    [SerializeField]
    public List<JsonData> jsonDataGrounp;
}
