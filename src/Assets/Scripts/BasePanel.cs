/*
 * Base for UI panels that switch visibility through a CanvasGroup added in Start. Show makes the
 * panel opaque and clickable, Hide makes it invisible and lets clicks pass through, and the
 * GameObject stays active either way.
 */
using UnityEngine;

/// <summary>
///  继承该类的脚本，挂载载对应的Panel上
/// </summary>
public class BasePanel : MonoBehaviour
{
    private CanvasGroup m_CanvasGroup;
    private bool isShow;
    public bool IsShow
    {
        get { return isShow; }
    }

    /// <summary>
    /// Show and Hide use this component, so they must not run before Start, and overrides of Start
    /// must call base.Start.
    /// </summary>
    protected virtual void Start()
    {
        m_CanvasGroup = gameObject.AddComponent<CanvasGroup>();
    }

    //打开界面的动画效果
    public virtual void Show()
    {
        isShow = true;
        m_CanvasGroup.alpha = 1;
        m_CanvasGroup.blocksRaycasts = true;
    }

    //关闭界面的动画效果
    public virtual void Hide()
    {
        isShow = false;
        m_CanvasGroup.alpha = 0;
        m_CanvasGroup.blocksRaycasts = false;
    }
}
