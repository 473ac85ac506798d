/*
 * In Awake, with no network and nothing bought, moves this object under endPos and shows it;
 * otherwise it moves the object under startPos and hides it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class NetConnect : MonoBehaviour
{
    public Transform startPos;
    public Transform endPos;
    private void Awake()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable && UIGameManager._instance.isBuy == 0)
        {
            ShowNotNet();
        }
        else
        {
             ShowRecommend();
        }


    }

    public void ShowRecommend()
    {
        // Passing false keeps the local position, rotation and scale, so the object keeps the same
        // offset inside its new parent.
        transform.SetParent(startPos , false);
        gameObject.SetActive(false);
        
    }
    public void ShowNotNet()
    {
        transform.SetParent(endPos, false);
        gameObject.SetActive(true);

    }
}
