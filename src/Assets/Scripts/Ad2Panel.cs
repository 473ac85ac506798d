/*
 * Hooks the close button at bg/CloseBtn to hide this panel, and hides the panel itself as soon as
 * Start runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class Ad2Panel : MonoBehaviour
{
    private Button closeBtn;


    void Start()
    {
        closeBtn = transform.Find("bg/CloseBtn").GetComponent<Button>();
        closeBtn.onClick.AddListener(OnCloseBtn);
        gameObject.SetActive(false);
    }

    private void OnCloseBtn()
    {
        gameObject.SetActive(false);
    }
}
