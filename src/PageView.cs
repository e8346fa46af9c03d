/*
 * Snaps a horizontal ScrollRect to the nearest page after each drag and shows the current page
 * number. Start sizes the content and records each page's normalized position; OnEndDrag picks a
 * target; Update eases toward it while not dragging.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// 自动分页
/// </summary>
public class PageView : MonoBehaviour, IBeginDragHandler, IEndDragHandler
{
    ScrollRect rect;
    float targethorizontal;
    bool isDrag;
    public RectTransform content;
    public Text text;
    private List<float> pageArray = new List<float>();
    public float smoothing = 3;//平滑度

    //开始拖动
    public void OnBeginDrag(PointerEventData eventData)
    {
        isDrag = true;
    }

    //结束拖动
    public void OnEndDrag(PointerEventData eventData)
    {
        isDrag = false;
        // The position is normalized: 0 is the left end and 1 the right end of the scrollable
        // range.
        var posX = rect.horizontalNormalizedPosition;//获取当前content的水平位置

        //循环 直接和目标页比较 求出最相似的值
        int index = 0;
        // Starts from the first page, so this relies on Start having recorded at least one page.
        var offset = Mathf.Abs(pageArray[index] - posX);//最相似的一页
        for (int i = 0; i < pageArray.Count; i++)
        {
            var distance = Mathf.Abs(pageArray[i] - posX);
            if (distance < offset)
            {
                index = i;
                offset = distance;
            }
        }
        // Page numbers are 1-based and shown against a fixed total of 2.
        text.text = index + 1 + "/2";
        targethorizontal = pageArray[index];//得到平滑移动的目标点
    }

    void Start()
    {
        rect = GetComponent<ScrollRect>();

        RectTransform rectTransform = GetComponent<RectTransform>();

        //计算一共有几页 根据content宽度和scroll宽度确定
        float pageCount = content.transform.childCount / 15;

        // Each page is as wide as the scroll view, so 2 pages give content twice its width.
        float contentWidth = pageCount * rectTransform.rect.width;
        content.sizeDelta = new Vector2(contentWidth, content.rect.height);

        // Only the width beyond one view can scroll, so normalized positions are divided by it.
        float scrollableWidth = contentWidth - rectTransform.rect.width;
        for (int i = 0; i < pageCount; i++)
        {
            // With 2 pages the scrollable width equals one page width, giving positions 0 and 1.
            pageArray.Add(rectTransform.rect.width * i / scrollableWidth);
        }
    }

    void Update()
    {
        if (isDrag == false)//不在拖拽的时候平滑
        {
            // Each frame moves a fraction of the remaining distance, easing in smoothly; the
            // target starts at 0, so before any drag it settles on the first page.
            rect.horizontalNormalizedPosition = Mathf.Lerp(rect.horizontalNormalizedPosition, targethorizontal, Time.deltaTime * smoothing);
        }
    }
}
