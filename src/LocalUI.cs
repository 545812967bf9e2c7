/*
 * Drives a local overlay UI made of a timed speech message, a log panel that hides itself, a
 * confirm/cancel pop-up, a notice pop-up and a progress slider. Awake looks up every child by name
 * and wires the button listeners, so those children must exist before any Show method is called.
 * Update compares Time.time with timestamps set by ShowMessage and ShowLog to hide those panels.
 * ShowPopUp keeps its callbacks in the sure and close fields until one of the pop-up buttons is
 * clicked.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;



public class LocalUI : MonoBehaviour
{
    private List<Text> texts = new List<Text>();
    public Transform showlog;
    public Transform showspeak;
    public Transform popUp;
    public Transform popNotice;
    public Text speak;
    public Text popContinue;
    public Text popNoticeText;
    public Text jinduText;
    public Text progressparticulars_t;
    public Text notice_t;
    public Slider slider;

    public Button surebt;
    public Button quxiaobt;
    public Button quitbt;
    /// <summary>
    /// Set by ShowPopUp; each pop-up button invokes its own callback, if set, and then hides the
    /// pop-up.
    /// </summary>
    public Action sure;
    public Action close;
    /// <summary>
    /// Time.time stamps from the last ShowLog and ShowMessage calls; Update measures elapsed time
    /// from them.
    /// </summary>
    private float nowLog;
    private float now;
    private float delay;
    /// <summary>
    /// Once a call sets this to true, ShowLog ignores every later call, so the log panel keeps the
    /// state it had.
    /// </summary>
    private bool allways;
    private string url;
    private Action delaydo;

    public void Awake()
    {
        FindGetChild();
    }

    public void OnEnable()
    {

    }

    public void Start()
    {

    }


    public void Update()
    {
        // Before any ShowMessage call, now and delay are both zero, so the speech panel is hidden
        // on the first frame.
        if (Time.time - now >= delay)
        {
            speak.gameObject.SetActive(false);
            showspeak.gameObject.SetActive(false);
        }

        // The log panel hides ten seconds after the last ShowLog call; shown at 3.0, it is hidden
        // once Time.time passes 13.0.
        if (Time.time - nowLog > 10)
        {
            ShowLog(false);
        }
    }

    //获取组件
    private void FindGetChild()
    {
        notice_t = LocalTool.FindFormatLocal(transform, "notice").GetComponent<Text>();
        notice_t.text = "";
        showlog = transform.Find("log");
        showspeak = transform.Find("speak");
        popUp = transform.Find("popUP");
        popNotice = transform.Find("popNotice");
        // speak, popContinue and the buttons are searched under the panels found above, so those
        // panels must be found first or these lookups throw a NullReferenceException.
        speak = showspeak.Find("speak").GetComponent<Text>();
        Transform surebts = popUp.Find("button");
        popContinue = surebts.Find("Text").GetComponent<Text>();
        surebt = surebts.Find("sure").GetComponent<Button>();
        surebt.onClick.AddListener(OnClickDelegateSure);
        quxiaobt = surebts.Find("quxiao").GetComponent<Button>();
        quxiaobt.onClick.AddListener(OnClickDelegateClose);
        Transform noticebts = popNotice.Find("button");
        popNoticeText = noticebts.Find("Text").GetComponent<Text>();
        slider = transform.Find("Slider").GetComponent<Slider>();
        jinduText = slider.transform.Find("progress").GetComponent<Text>();
        quitbt = noticebts.Find("quit").GetComponent<Button>();
        quitbt.onClick.AddListener(OnClickDelegateQuit);
        progressparticulars_t = LocalTool.FindFormatLocal(transform, "Slider/progressparticulars").GetComponent<Text>();
        slider.gameObject.SetActive(false);
    }


    public void ShowMessage(string str, float delay)
    {
        showspeak.gameObject.SetActive(true);
        speak.gameObject.SetActive(true);
        speak.text = str;
        now = Time.time;
        // Restarting the timer means a new message replaces the old one and gets its full delay,
        // even if the previous one still had time left.
        this.delay = delay;
    }

    public void ShowLog(bool show, bool allways = false)
    {
        if (this.allways)
            return;
        this.allways = allways;
        nowLog = Time.time;
        if (allways)
            nowLog = Time.time + 9999;
        showlog.gameObject.SetActive(show);

    }

    public void ShowUrl(string url)
    {
        // The scheme is prepended here, so callers pass the address without it.
        this.url = "https://" + url;
        ShowPopUp("       发现新版本，请点确定立\n即下载更新，点取消退出。", SureUrl, Quit);
    }

    public void ShowPopUp(string str, Action sure, Action close)
    {
        // Moving this object to the end of its parent's children draws it above its siblings.
        transform.SetAsLastSibling();
        popContinue.text = str;
        popUp.gameObject.SetActive(true);
        this.sure = sure;
        this.close = close;
    }

    public void OnClickDelegateSure()
    {
        if (sure != null)
            sure();
        popUp.gameObject.SetActive(false);

    }

    public void OnClickDelegateClose()
    {
        if (close != null)
            close();
        popUp.gameObject.SetActive(false);
    }

    public void ShowPopNotice(string str)
    {
        transform.SetAsLastSibling();
        popNoticeText.text = str;
        popNotice.gameObject.SetActive(true);
    }

    public void OnClickDelegateQuit()
    {
        popNotice.gameObject.SetActive(false);

    }

    public void SureUrl()
    {
        Application.OpenURL(url);
    }

    public void Quit()
    {
        Application.Quit();
    }

    /// <summary>
    /// Each call runs its own action once, after its own delay.
    /// </summary>
    public void DelayDo(float delayTime, Action delaydo)
    {
        this.delaydo = delaydo;
        // The coroutine is started on GameManager.ins, so it belongs to that object rather than to
        // this component.
        GameManager.ins.StartCoroutine(WaitDo(delayTime, delaydo));
    }

    private IEnumerator WaitDo(float delay, Action delaydo)
    {
        yield return new WaitForSeconds(delay);
        if (delaydo != null)
        {
            delaydo();
            delaydo = null;
        }
        yield break;
    }
}
