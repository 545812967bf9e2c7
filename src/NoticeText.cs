/*
 * Scrolls a notice text leftward across its parent for a set number of passes. Get shows the
 * grandparent panel, puts the text at the parent's right edge and resets the pass count. Update
 * then moves the text every frame. Once it has fully passed the left edge, Update puts it back at
 * the right and counts a pass, and it hides the panel after round passes.
 */
using UnityEngine;
using UnityEngine.UI;
public class NoticeText : MonoBehaviour
{
    public int round = 1;
    public float speed = -100;
    public bool isRun;
    float parentWidth;
    RectTransform selfRect;
    int nowRound;
    void Awake()
    {
        selfRect = transform.GetComponent<RectTransform>();
        parentWidth = transform.parent.GetComponent<RectTransform>().sizeDelta.x;
    }
    public void Get(string str)
    {
        if (string.IsNullOrEmpty(str))
        {
            Debug.Log("没有消息了");
            return;
        }
        transform.parent.parent.gameObject.SetActive(true);
        nowRound = 0;
        SetText(str);
        isRun = true;
    }
    void Update()
    {
        if (transform.localPosition.x > -parentWidth / 2 - selfRect.sizeDelta.x)
        {
            // speed is divided by 50 each frame, so the default -100 moves the text 2 units left
            // per frame, with no scaling by frame time.
            transform.localPosition += new Vector3(speed, 0) / 50;
        }
        else
        {
            nowRound++;
            transform.localPosition = new Vector3(transform.parent.GetComponent<RectTransform>().sizeDelta.x / 2, 0);
            if (nowRound >= round)
            {
                CloseRun();
            }
        }
    }


    void CloseRun()
    {
        isRun = false;
        transform.parent.parent.gameObject.SetActive(false);
    }


    void SetText(string str)
    {
        gameObject.SetActive(true);
        GetComponent<Text>().text = str;
        transform.localPosition = new Vector3(transform.parent.GetComponent<RectTransform>().sizeDelta.x / 2, 0);
    }

}
