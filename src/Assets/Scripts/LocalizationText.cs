/*
 * Uses the Text's authored content as a key and replaces it with the localized value.
 */
using UnityEngine.UI;
using UnityEngine;

public class LocalizationText : MonoBehaviour
{
    void Start()
    {
        string key = GetComponent<Text>().text;
        GetComponent<Text>().text = LocalizationManager.GetInstance.GetValue(key);
    }
}
