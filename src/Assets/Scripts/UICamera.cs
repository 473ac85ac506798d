/*
 * Adapts the UI to screen orientation on Start. On a landscape screen it rotates every registered
 * panel 90 degrees and scales the canvas against a 1136x640 reference, and otherwise against
 * 640x1136. It then gives UIGameManager this object's AudioSource and opens the StartImage panel,
 * so UIGameManager's panelList must already be filled.
 */
using UnityEngine.UI;

using UnityEngine;

public class UICamera : MonoBehaviour
{
    public GameObject canvas;
    private float screenHeight;
    private float screenWidht; 


    void Start()
    {
        // Looks up the object named Canvas, replacing any value set in the Inspector, and that
        // object must carry a CanvasScaler.
        canvas = GameObject.Find("Canvas");
        screenHeight = Screen.height;
        screenWidht = Screen.width;
       
        if (screenWidht > screenHeight)
        {
            ChangeDirection();
            ChangeScaleFactor(1136,640);
        }
        else
        {
            ChangeScaleFactor(640,1136);
        }
        UIGameManager._instance.audioSource = GetComponent<AudioSource>();
        UIGameManager._instance.OpenPanel(PanelName.StartImage);
    }


    void Update()
    {

    }

  
    //通过旋转Panel，实现背景图片预制体的旋转，进而实现游戏的横竖屏，而非相机的旋转
    private void ChangeDirection()
    {
        foreach (var item in UIGameManager._instance.panelList)
        {
            // Rotating the panels, not the camera, turns the portrait layout sideways, with each
            // panel turning 90 degrees about Z.
            item.Value.transform.Rotate(new Vector3(0,0,90));
        }
    }

    //通过改变canvasScale，从而使背景图片能横向或竖向背景的自适应
    private void ChangeScaleFactor(int width,int height)
    {
        // Takes the smaller of the height ratio and the width ratio so that the whole reference
        // area fits on screen. For a 1080x2400 screen with a 640x1136 reference, 2400/1136 ≈ 2.11,
        // but 2.11 × 640 ≈ 1352 exceeds 1080, so the scale becomes 1080/640 = 1.6875.
        float canvasScale = screenHeight / height;
        
        if (screenWidht < canvasScale * width)
        {
            canvasScale = screenWidht / width;
        }
        
        canvas.GetComponent<CanvasScaler>().scaleFactor = canvasScale;
    }
}
