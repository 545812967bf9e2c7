/*
 * Lays out the child RectTransforms of this object in a row, a column or a grid by setting each
 * child's localPosition, and can resize the container to fit. RePostion is the entry point: it
 * rebuilds the child list through ReObjs, calls RSize when rsize is set, and computes a start
 * point from startType, the container's pivot and the first item's size. It then walks the list,
 * adding disX or disY per item and wrapping after every onceLineCount items when MoreLine is set.
 * OnEnable lays out once and disables the component, while OnDrawGizmos re-runs the layout outside
 * play mode.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public class MyGrideUpdate : MonoBehaviour
{
    [Header("  紧贴_展开方向")]
    public Direction startType = Direction.leftToRinght;
    [Header("  是否移除隐藏的item(资源加载完后执行刷新)")]
    public bool RemoveHide = true;
    [Header("  每行个数")]
    public int onceLineCount = 2;
    [Header("  y间隔")]
    public float disY = -50;
    [Header("  x间隔")]
    public float disX = 50;
    [Header("  间隔(类似容器的PAD)")]
    public Vector2 spacing = new Vector2(0, 0);
    [Header("  排布方向")]
    public LineType type;
    [Header("  是否多行")]
    public bool MoreLine = false;
    [Header("  是否紧贴")]
    public bool startWith = false;
    [Header("  是否重设容器大小")]
    public bool rsize = false;
    [Header("  是否按照item大小")]
    public bool itemSize = false;

    /// <summary>
    /// Height of the first listed item, cached by ReObjs and used as the row height in the itemSize
    /// grid formula.
    /// </summary>
    private float child0y;

    private List<Transform> objs = new List<Transform>();

    /// <summary>
    /// Lays out once and then disables itself, so any later layout needs an explicit RePostion
    /// call.
    /// </summary>
    void OnEnable()
    {
        RePostion(RemoveHide);
        if (enabled)
            enabled = false;
    }

    void ReObjs()
    {
        {
            // The list is rebuilt on each call, so reordered or toggled children are picked up by
            // the next RePostion.
            objs = new List<Transform>();
            {
                for (int i = 0; i < transform.childCount; i++)
                {
                    //这个开关用于生成时才刷新排列
                    if (RemoveHide)
                    {
                        // activeSelf reads only the child's own flag, not whether its parents are
                        // active.
                        if (transform.GetChild(i).gameObject.activeSelf)
                        {
                            objs.Add(transform.GetChild(i));
                        }
                    }
                    else
                    {
                        objs.Add(transform.GetChild(i));
                    }
                }
            }
        }
        // With no listed children, child0y keeps its previous value.
        if (objs.Count > 0)
        {
            child0y = objs[0].GetComponent<RectTransform>().sizeDelta.y;
        }
    }

    public void RePostion(bool removeHide = true)
    {
        RemoveHide = removeHide;
        ReObjs();
        // RSize runs after ReObjs because its itemSize branches sum the freshly rebuilt objs list.
        if (rsize)
        {
            RSize();
        }
        // startx and starty hold the first slot, while x and y are the running position the loop
        // advances.
        float startx = 0f;
        float starty = 0f;
        float x = 0f;
        float y = 0f;
        int count = 0;//记录排到第几个数了
        if (type == LineType.horizontal)  //0 代表水平方向，1 代表垂直方向
        {
            switch (startType)
            {
                // Without startWith the first item sits at x = 0; with it, the first item's left
                // edge is pushed against the container's left side.
                case Direction.leftToRinght:
                    if (startWith)
                    {
                        if(objs.Count>0)
                        {
                            startx += objs[0].GetComponent<RectTransform>().sizeDelta.x / 2;
                            // With a centred pivot, the left edge is at minus half the width; for
                            // a 400 wide container and a 100 wide first item, startx = 50 - 200.
                            if (GetComponent<RectTransform>().pivot.x == 0.5f)
                            {
                                startx += -GetComponent<RectTransform>().sizeDelta.x / 2;

                            }
                           //水平方向第一个y只受pivot y影响 当pivot都是1,都是top
                            if (GetComponent<RectTransform>().pivot.y == 1)
                            {
                                // A top pivot moves the first item down by half its height so its
                                // top edge meets the container's top; a 60 high item sits at y =
                                // -30.
                                y -= objs[0].GetComponent<RectTransform>().sizeDelta.y / 2;
                            }
                            //排布根据容器大小,需要偏移y和x
                            //重排列问题:当需要按照item大小,默认排布向右时;会出现省略过去的问题,需要重新计算第一个起始坐标
                            if (itemSize)
                            {

                                //起始点排布需要减去容器宽/2
                                if (GetComponent<RectTransform>().pivot.x == 0.5f)
                                {
                                    // itemSize replaces the start computed above; with pivot x = 0
                                    // the container origin is already its left edge, so only half
                                    // the item width is used.
                                    startx = -transform.GetComponent<RectTransform>().sizeDelta.x / 2 + objs[0].GetComponent<RectTransform>().sizeDelta.x / 2;
                                }else if(GetComponent<RectTransform>().pivot.x==0f)
                                {
                                    startx = objs[0].GetComponent<RectTransform>().sizeDelta.x / 2;
                                }
                            }
                            // The left padding is added after the start point is chosen.
                            startx += spacing.x;

                            //排布根据容器大小,需要偏移y和x
                            if (MoreLine && startWith && GetComponent<RectTransform>().pivot.y == 0.5)
                            {
                                // A grid in a centre-pivot container starts from the top edge,
                                // half the container height above the origin; starty feeds only
                                // the itemSize row formula below.
                                starty += GetComponent<RectTransform>().sizeDelta.y / 2;
                            }
                        }
                    }
                    break;
                case Direction.rightToLeft:
                    if (startWith)
                    {
                        if(objs.Count>0)
                        {

                            // Mirror of the left case: the first item's right edge meets the
                            // container's right side, and each offset flips sign.
                            startx -= objs[0].GetComponent<RectTransform>().sizeDelta.x / 2;
                            if (GetComponent<RectTransform>().pivot.x == 0.5f)
                            {
                                startx -= -GetComponent<RectTransform>().sizeDelta.x / 2;
                            }
                            //水平方向第一个y只受pivot y影响 当pivot都是1,都是top
                            if (GetComponent<RectTransform>().pivot.y == 1)
                            {
                                y -= objs[0].GetComponent<RectTransform>().sizeDelta.y / 2;
                            }
                            //排布根据容器大小,需要偏移y和x
                            //重排列问题:当需要按照item大小,默认排布向右时;会出现省略过去的问题,需要重新计算第一个起始坐标
                            if (itemSize)
                            {

                                //起始点排布需要加上容器宽/2
                                if (GetComponent<RectTransform>().pivot.x == 0.5f)
                                {
                                    startx = transform.GetComponent<RectTransform>().sizeDelta.x / 2 - objs[0].GetComponent<RectTransform>().sizeDelta.x / 2;
                                }
                                else if (GetComponent<RectTransform>().pivot.x == 0f)
                                {
                                    // With pivot x = 0 the right edge lies one full container
                                    // width from the origin.
                                    startx = transform.GetComponent<RectTransform>().sizeDelta.x - objs[0].GetComponent<RectTransform>().sizeDelta.x / 2;
                                }
                            }

                            startx -= spacing.x;
                        }

                    }
                    break;
                case Direction.Center:
                    //使用当前高度/2-/最开始的默认模式
                    if (MoreLine)
                    {
                        // Centres one line on the origin: with 3 per line and disX 50, startx =
                        // -(2)/2 * 50 = -50, which gives -50, 0 and 50.
                        startx = -(onceLineCount - 1) / 2.0f * disX;
                    }
                    else
                    {
                        // A single line is centred over the whole item count instead of over
                        // onceLineCount.
                        startx = -(objs.Count - 1) / 2.0f * disX;
                    }

                    if (startWith)
                    {
                        if(objs.Count>0)
                        {
                            if (GetComponent<RectTransform>().pivot.y ==1)
                            {
                                y -= objs[0].GetComponent<RectTransform>().sizeDelta.y / 2;
                             
                            }else if(GetComponent<RectTransform>().pivot.y == 0.5f)
                            {
                                // A centre pivot puts the top edge half the container height above
                                // the origin; a 200 high container and a 40 high item give y = 100
                                // - 20 = 80.
                                y = transform.GetComponent<RectTransform>().sizeDelta.y / 2 - objs[0].GetComponent<RectTransform>().sizeDelta.y / 2;
                                if (itemSize)
                                {

                                    //起始点排布需要减去容器宽/2
                                    
                                        startx = -transform.GetComponent<RectTransform>().sizeDelta.x / 2 + objs[0].GetComponent<RectTransform>().sizeDelta.x / 2;
                                
                                }
                            }
                            else if(GetComponent<RectTransform>().pivot.y ==0)
                            {
                                // A bottom pivot puts the first centre half an item height above
                                // the bottom edge; the doubled spacing.y nets one padding after
                                // the subtraction below.
                                y = objs[0].GetComponent<RectTransform>().sizeDelta.y / 2+2*spacing.y;
                            }
                        }
                    }
                    break;
                default:
                    break;
            }
            x = startx;
                // The vertical padding moves every item down; in the itemSize grid branch y is
                // recomputed and the formula applies its own spacing.y.
                y -= spacing.y;
            //遍历所有的节点
            int row = 0;
            foreach (Transform item in objs)
            {
                if (MoreLine)
                {
                    // Wraps to a new row after every onceLineCount items: x returns to startx and
                    // y steps by disY. The count > 0 check keeps the first item from wrapping.
                    if (count > 0 && count % onceLineCount == 0)
                    {
                        x = startx;
                        y += disY;
                    }
                    //按照ScrollView格式化
                    if (itemSize)
                    {
                        // Row-based y for items of mixed size: with child0y 100, disY 10,
                        // spacing.y 5 and starty 0, row 1 gives y = 0 - (100 + 50) - 5 - 10 =
                        // -165.
                        row = count / onceLineCount;
                      y=  starty - (row*child0y + child0y / 2.0f) - spacing.y - row * disY;
                    }

                }
                //设置位置
                item.transform.localPosition = new Vector3(x, y);
                //更改x坐标
                if (itemSize)
                {
                    // Adds half the placed item's width now and half the next item's width after
                    // the step; widths 100 and 60 with disX 10 move the next centre by 50 + 10 +
                    // 30 = 90.
                    if (startType == Direction.leftToRinght || startType == Direction.Center)
                        x += objs[count].GetComponent<RectTransform>().sizeDelta.x / 2;
                    else
                        x -= objs[count].GetComponent<RectTransform>().sizeDelta.x / 2;
                }

                // count is incremented before the step switch, so objs[count] there is the next
                // item, and the count < objs.Count check stops the lookup after the last one.
                count++;
                switch (startType)
                {
                    case Direction.Center:
                        x += disX;
                        //按照ScrollView格式化 加上自己的一半
                        if (itemSize&&count<objs.Count)
                        {
                            x += objs[count].GetComponent<RectTransform>().sizeDelta.x / 2;
                        }
                        break;
                    case Direction.leftToRinght:
                        x += disX;
                        if (itemSize && count < objs.Count)
                        {
                            x += objs[count].GetComponent<RectTransform>().sizeDelta.x / 2;

                        }
                        break;
                    case Direction.rightToLeft:
                        x -= disX;
                        if (itemSize && count < objs.Count)
                        {
                            x -= objs[count].GetComponent<RectTransform>().sizeDelta.x / 2;
                        }
                        break;
                    default:
                        break;
                }
            }
        }
        else if (type == LineType.vertical)
        {
            // The vertical layout mirrors the horizontal one on the y axis; in a grid each column
            // wraps back to starty and moves right by disX.
            switch (startType)
            {
                case Direction.leftToRinght:
                    if (startWith && objs.Count > 0)
                    {
                        // The first item's top meets y = 0 minus the padding; a centre pivot then
                        // raises the start by half the container height, and a bottom pivot by one
                        // full item height.
                        starty -= objs[0].GetComponent<RectTransform>().sizeDelta.y / 2;
                        starty -= spacing.y;

                        // x is set directly here because the vertical loop never resets it; it
                        // only grows by disX at each column wrap.
                        x += spacing.x;
                        x += objs[0].GetComponent<RectTransform>().sizeDelta.x / 2;
                        if (GetComponent<RectTransform>().pivot.x == 0.5f)
                        {
                            x -= GetComponent<RectTransform>().sizeDelta.x / 2;
                        }

                        //可以默认传进来的开关__当竖向排布按照ScrollView时 直接根据pivot y进行偏移
                        if (GetComponent<RectTransform>().pivot.y == 0.5f)
                        {
                            starty += GetComponent<RectTransform>().sizeDelta.y / 2;

                        }
                        else if (GetComponent<RectTransform>().pivot.y == 0)
                        {
                            starty += objs[0].GetComponent<RectTransform>().sizeDelta.y;
                        }
                    }
                    break;
                case Direction.rightToLeft:
                    //1.指定pivot y=0.5或根据RemoveHide进行调整
                    if (startWith && objs.Count > 0)
                    {
                        // This case runs upward: it starts half an item plus the padding above the
                        // origin and subtracts disY per step, so with the negative default items
                        // climb.
                        starty += objs[0].GetComponent<RectTransform>().sizeDelta.y / 2;
                        starty += spacing.y;


                        //可以默认传进来的开关__当竖向排布按照ScrollView时 直接根据pivot y进行偏移
                        if (GetComponent<RectTransform>().pivot.y == 0.5f)
                        {
                            starty -= GetComponent<RectTransform>().sizeDelta.y / 2;

                        }
                    }
                    break;
                case Direction.Center:
                    //默认模式
                    if (MoreLine)
                    {
                        starty = -(onceLineCount - 1) / 2.0f * disY;
                    }
                    else
                    {
                        // Centres the column on the origin: 4 items with disY -50 give starty =
                        // -(3)/2 * -50 = 75, then 25, -25 and -75.
                        starty = -(objs.Count - 1) / 2.0f * disY;
                    }
                    break;
                default:
                    break;
            }
            y = starty;
            //遍历所有的节点
            foreach (Transform item in objs)
            {
                if (MoreLine)
                {
                    // A new column moves right by disX and restarts at starty.
                    if (count > 0 && count % onceLineCount == 0)
                    {
                        x += disX;
                        y = starty;
                    }

                }
                //设置位置
                item.transform.localPosition = new Vector3(x, y);
                //修改y坐标
                if (itemSize && GetComponent<RectTransform>().pivot.y != 0 && startType != Direction.rightToLeft)
                {
                    y -= objs[count].GetComponent<RectTransform>().sizeDelta.y / 2;
                }else if(itemSize)
                {
                    y += objs[count].GetComponent<RectTransform>().sizeDelta.y / 2;
                }

                count++;
                switch (startType)
                {
                    case Direction.Center:
                        if (itemSize&&count<objs.Count)
                        {
                            y -= objs[count].GetComponent<RectTransform>().sizeDelta.y / 2;
                        }
                        else
                        {
                            y += disY;
                        }
                        break;
                    case Direction.leftToRinght:
                        if (itemSize && count < objs.Count)
                        {
                            // The step depends on the next item's own pivot y; a next item with
                            // any pivot other than 0.5 or 1 leaves y unchanged.
                            if (objs[count].GetComponent<RectTransform>().pivot.y == 0.5f)
                            {
                                if (itemSize && GetComponent<RectTransform>().pivot.y != 0)
                                {
                                    y -= objs[count].GetComponent<RectTransform>().sizeDelta.y / 2 + disY;
                                }
                                else
                                {
                                    y += objs[count].GetComponent<RectTransform>().sizeDelta.y / 2;
                                }
                            }else if(objs[count].GetComponent<RectTransform>().pivot.y == 1)
                            {
                                y -= disY ;
                            }
                        }
                        else
                        {
                            y += disY;
                        }
                        break;
                    case Direction.rightToLeft:
                        if (itemSize&&count < objs.Count)
                        {
                            y += objs[count].GetComponent<RectTransform>().sizeDelta.y / 2 + disY;
                        }
                        else
                        {
                            y -= disY;
                        }
                        break;
                    default:
                        break;
                }
            }
        }
    }


  

    void OnDrawGizmos()
    {
        // Re-runs the layout while the component is enabled and the game is not playing, so field
        // changes preview in the editor.
        if (!enabled)
            return;
        
        if (Application.isPlaying)
            return;
        RePostion(RemoveHide);
    }

    private void RSize()
    {
        // For a single row or column, the size is the span between the first and last centres plus
        // one item and padding on both sides; 4 items, disX 50, a 40 wide first item and spacing.x
        // 5 give 3 * 50 + 40 + 10 = 200.
        if (!MoreLine)
        {
            RectTransform rt = GetComponent<RectTransform>();
            int a = 0;
            if (!RemoveHide)
            {
                // Counts the same children that ReObjs lists, so the size matches the layout.
                a = transform.childCount;
            }
            else
            {
                for (int i = 0; i < transform.childCount; i++)
                {
                    if (transform.GetChild(i).gameObject.activeSelf)
                    {
                        a++;
                    }
                }
            }

            // With no listed children, a single line collapses the container to zero, while the
            // grid branch returns and leaves its size unchanged.
            if (a < 1) { rt.sizeDelta = Vector2.zero; return; }
            // The first child, active or not, supplies the item size.
            RectTransform t0 = transform.GetChild(0).GetComponent<RectTransform>();
            //按照宽度计算//每行只有一个
            if (type == LineType.horizontal)
            {
                rt.sizeDelta = new Vector2((a - 1) * disX + t0.sizeDelta.x + spacing.x * 2, t0.sizeDelta.y + spacing.y * 2);
                if (itemSize)
                {
                    // Sums each width plus a gap, removes the trailing gap and adds padding;
                    // widths 100 and 60, disX 10 and spacing.x 5 give 100 + 10 + 60 + 10 - 10 + 10
                    // = 180.
                    float all = 0;
                    foreach (Transform item in objs)
                    {
                        all += item.GetComponent<RectTransform>().sizeDelta.x + disX;
                    }
                    all -= disX;
                    all += spacing.x * 2;
                    rt.sizeDelta = new Vector2(all, t0.sizeDelta.y + spacing.y * 2);
                }

            }
            else
            {
                // Abs is used because disY is negative by default, which keeps the height
                // positive.
                rt.sizeDelta = new Vector2(t0.sizeDelta.x + spacing.x * 2, (a - 1) * Abs(disY) + t0.sizeDelta.y + spacing.y * 2);
                if (itemSize)
                {
                    float all = 0;
                    foreach (Transform item in objs)
                    {
                        all += item.GetComponent<RectTransform>().sizeDelta.y + disY;
                    }

                    all -= disY;
                    all += spacing.y * 2;
                    rt.sizeDelta = new Vector2(t0.sizeDelta.x + spacing.x * 2, all);
                }
            }
            //计算容器大小
        }
        else
        {
            RectTransform rt = GetComponent<RectTransform>();
            int a = 0;

            if (!RemoveHide)
            {
                a = transform.childCount;
            }
            else
            {
                for (int i = 0; i < transform.childCount; i++)
                {
                    if (transform.GetChild(i).gameObject.activeSelf)
                    {
                        a++;
                    }
                }
            }

            if (a < 1) { return; }

            int b = 0;
            // b is the number of lines rounded up, so 7 items at 3 per line give 3.
            if (a % onceLineCount == 0)
            {
                b = a / onceLineCount;
            }
            else
            {
                b = a / onceLineCount + 1;
            }

            RectTransform t0 = transform.GetChild(0).GetComponent<RectTransform>();
            //水平
            if (type == LineType.horizontal)
            {
                //有多少排array/onceline 加1的情况
                if (itemSize)
                {
                    // The grid width assumes every column is as wide as the first item.
                    float x = objs[0].GetComponent<RectTransform>().sizeDelta.x * onceLineCount;
                    //计算行数
                    int hang = (objs.Count - 1) / onceLineCount + 1;
                    if (objs.Count == 0)
                    {
                        hang = 0;
                    }
                    x += disX * (onceLineCount - 1);
                    x += spacing.x * 2;
                    rt.sizeDelta = new Vector2(x, t0.sizeDelta.y * hang + (hang - 1) * disY + spacing.y * 2);
                }
                else
                {
                    //每行内的宽度
                    float all = 0;
                    //计算使用多少个onceLineCount行,所有可逆校验数量/行数向上取整
                    int hang = (objs.Count + (onceLineCount - 1)) / onceLineCount;
                    // The width is onceLineCount full steps of disX plus the padding, with no item
                    // width added.
                    all += disX * (onceLineCount);
                    all += spacing.x * 2;

                    // The absolute row step keeps the height positive when disY is negative.
                    float h = hang * Mathf.Abs(disY) + spacing.y * 2;
                    rt.sizeDelta = new Vector2(all, h);
                }
            }
            else
            {
                // In a vertical grid, b counts columns across and onceLineCount counts rows down.
                rt.sizeDelta = new Vector2((b - 1) * Abs(disX) + t0.sizeDelta.x + spacing.x * 2, (onceLineCount - 1) * Abs(disY) + t0.sizeDelta.y + spacing.y * 2);
            }
            //计算容器大小
        }
    }

    public int Abs(int a)
    {
        if (a < 0)
            a = -a;
        return a;
    }

    public float Abs(float a)
    {
        if (a < 0)
            a = -a;
        return a;
    }
}
