/*
 * Snaps a horizontal ScrollRect to one of five evenly spaced pages. Dragging pauses the easing in
 * Update, and on release the nearest page is chosen. The arrow buttons step pageIndex, which
 * SelectSkins reads as the skin index.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ScrollPanels : MonoBehaviour, IBeginDragHandler, IEndDragHandler
{
    public static ScrollPanels Instances;

    ScrollRect scrollRect;
    float[] pageArray = new float[] { 0f, 0.25f, 0.5f, 0.75f, 1f };//位置数组  
    public float ScrollRectSpeed = 4f;//滚动速度
    float pageTargetPostion;//滚轮的目标位置
    bool isDrag;//是否拖动中
    public int pageIndex;//当前页                   
    private void Awake()
    {
        Instances =this;
        scrollRect = GetComponent<ScrollRect>();
    }

    private void Start()
    {
    
    }

    //滚动条位置动画
    void Update()
    {
        if (!isDrag)
        {
            // Lerp by deltaTime times speed moves a fraction of the remaining gap each frame, so
            // the motion slows as it nears the page instead of arriving at a fixed time.
            scrollRect.horizontalNormalizedPosition = Mathf.Lerp(scrollRect.horizontalNormalizedPosition,pageTargetPostion,Time.deltaTime * ScrollRectSpeed);
        }
    }

    //拖动开始
    public void OnBeginDrag(PointerEventData eventData)
    {
        isDrag = true;
    }

    //拖动结束
    public void OnEndDrag(PointerEventData eventData)
    {
        isDrag = false;
        float targetNearestFloat = scrollRect.horizontalNormalizedPosition;
        int targetIndex = 0;
        float nearestValue = Mathf.Abs(pageArray[0] - targetNearestFloat);
        //找到距离小于nearestValue的数值和数值下标
        for (int i = 1; i < pageArray.Length; i++)
        {
            // Strict less-than keeps the lower page on a tie. For a release at 0.6 the distances
            // are 0.6, 0.35, 0.1, 0.15 and 0.4, so page 2 at 0.5 wins.
            float currentValue = Mathf.Abs(pageArray[i] - targetNearestFloat);
            if (currentValue < nearestValue)
            {
                targetIndex = i;
                nearestValue = currentValue;
            }
        }
        //获取目标目标位置
        pageIndex = targetIndex;
        pageTargetPostion = pageArray[targetIndex];
    }


    public void LeftScrollButton()
    {
        if (pageIndex > 0)
        {
            pageIndex--;
        }
        
        // At page 0 the index stays put, but the target is still reset to that page.
        pageTargetPostion = pageArray[pageIndex];
    }


    public void RightScrollButton()
    {
        // Right wraps from the last page, 4, back to the first, while Left stops at 0.
        if (pageIndex < 4)
        {
            pageIndex++;
        }
        else if (pageIndex >= 4)//重头开始
        {
            pageIndex = 0;
        }
        pageTargetPostion = pageArray[pageIndex];
    }
}
