/*
 * Implements a clickable toggle that shows or hides a target object and tints an Image through
 * pointer events. A toggle whose index is not "0" registers in the static MyToggleManager group
 * for that index on Awake and leaves it on OnDestroy, and clicking it turns the rest of its group
 * off, like radio buttons. A toggle with index "0" just flips its own state. onChoose fires only
 * on an off-to-on change, while onClick fires on every click that passes the interactable check.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class MyToggle : MonoBehaviour ,IPointerClickHandler, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler, IPointerUpHandler
{
    public bool interactable = true;
    public bool ColorChange = true;
    public Color normalColor = new Color(1, 1, 1, 1);
    public Color highColor = new Color(245 / 255f, 245 / 255f, 245 / 255f);
    public Color pressColor = new Color(200 / 255f, 200 / 255f, 200 / 255f);
    public Color disabledColor = new Color(200 / 255f, 200 / 255f, 200 / 255f, 0.5f);

    /// <summary>
    /// Group key, where "0" or empty means an independent toggle; changing it after Awake leaves
    /// the toggle registered under the old key.
    /// </summary>
    public string index = "0";
    public UnityEvent onClick = new UnityEvent();
    public UnityEvent onChoose = new UnityEvent();
    public Image imgColor;
    public bool isOn;
    public GameObject target;

    /// <summary>
    /// Tracks whether the pointer is over the toggle, so a release restores highColor only while
    /// the pointer is still inside.
    /// </summary>
    bool enter = false;
    void Awake()
    {
        if (string.IsNullOrEmpty(index))
        {
            index = "0";
        }
        if (index != "0")
            MyToggleManager.AddToggle(this);

        if (target == null)
        {
            if (transform.childCount > 0)
            {
                // The first child becomes the default target.
                target = transform.GetChild(0).gameObject;
            }
        }

        if (imgColor == null)
        {
            if (ColorChange)
            {
                imgColor = GetComponent<Image>();
                if(imgColor!=null)
                if (imgColor.color.a == 0)
                    imgColor = null;
            }
        }
    }

    void OnEnable()
    {
        UpdateTarget();
    }

    //用于按钮点击
    public void OnClick()
    {
        // Passes null event data, which OnPointerClick never reads.
        OnPointerClick(null);
    }

    public void NeedClick(bool need=true)
    {
        if (need)
        {
            OnClick();
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // Holds the state from before the click so that onChoose can detect an off-to-on change;
        // clicking the already selected group member keeps isOn true and fires only onClick.
        bool wasOn = isOn;
        if (!interactable)
            return;
        if (index != "0")
        {
            isOn = true;
            if (isOn)
                MyToggleManager.Choose(this);
        }
        else
        {
            isOn = !isOn;
            UpdateTarget();
        }
        //上次为关 这次打开 才会执行
        if (isOn && !wasOn)
        {
            onChoose.Invoke();
        }
        //按钮按下
        onClick.Invoke();
    }

    /// <summary>
    /// 隐藏但不执行方法
    /// </summary>
    /// <param name="hide"></param>
    public void JustHide(bool hide=true)
    {
        // isOn is the inverse of hide, so JustHide(false) shows the target.
        isOn = !hide;
        UpdateTarget();
    }

    /// <summary>
    /// 显示但不执行方法
    /// </summary>
    /// <param name="show"></param>
    public void JustShow(bool show=true)
    {
        isOn = show;
        UpdateTarget();
    }

    public void UpdateTarget()
    {
        if (target != null)
        {
            target.SetActive(isOn);
        }
    }

    private void OnDestroy()
    {
        MyToggleManager.Remove(this);
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        if (imgColor == null)
            return;

        // When the toggle is not interactable, every pointer event resets the tint to normalColor.
        if (!interactable)
        {
            imgColor.color = normalColor;
            return;
        }

        enter = true;
        imgColor.color = highColor;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (imgColor == null)
            return;

        if (!interactable)
        {
            imgColor.color = normalColor;
            return;
        }

        enter = false;
        imgColor.color = normalColor;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (imgColor == null)
            return;

        if (!interactable)
        {
            imgColor.color = normalColor;
            return;
        }
        imgColor.color = pressColor;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (imgColor == null)
            return;

        if (!interactable)
        {
            imgColor.color = normalColor;
            return;
        }

        if (enter)
        {
            imgColor.color = highColor;
        }
        else
        {
            imgColor.color = normalColor;
        }
    }
}

public class MyToggleManager
{
    /// <summary>
    /// Groups are static, so they outlive scenes until each toggle's OnDestroy removes it; emptied
    /// lists stay in the dictionary.
    /// </summary>
    static Dictionary<string, List<MyToggle>> dic = new Dictionary<string, List<MyToggle>>();
    public static void AddToggle(MyToggle toggle)
    {
        if (!dic.ContainsKey(toggle.index))
        {
            dic[toggle.index] = new List<MyToggle>();
        }
        // A toggle added twice is listed twice, and Remove takes out only the first copy.
        dic[toggle.index].Add(toggle);
    }

    public static void Choose(MyToggle toggle)
    {
        if (!dic.ContainsKey(toggle.index))
        {
            Debug.LogError("查询出错，不存在该toggle");
            return;
        }
        foreach (MyToggle item in dic[toggle.index])
        {
            item.isOn = false;
            item.UpdateTarget();
        }
        toggle.isOn = true;
        toggle.UpdateTarget();
    }

    public static void Remove(MyToggle toggle)
    {
        if (!dic.ContainsKey(toggle.index))
            return;
        dic[toggle.index].Remove(toggle);
    }
}
