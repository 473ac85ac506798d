/// <summary>
/// 界面名，与Canvas下对应Panel物体的名字相同
/// </summary>
public enum PanelName
{
    /// <summary>
    /// Each name must match a BasePanel child that UIGameManager finds under the Canvas.
    /// </summary>
    StartImage,
    Hit,
    Answer,
}
