/*
 * Provides a static front end to the LocalUI panel. Each Show method first calls ShowView, which
 * makes sure the panel exists and is frontmost, then forwards to LocalUI. This code needs
 * GameManager.ins, so it works only once GameManager's Awake has run.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LocalController
{
    public static LocalController instance;

    public static LocalUI UI;
    public static void ShowView()
    {
        // The lookup happens only on the first call. Later calls reuse the cached UI, which
        // matters because the object is moved out of the DontDestroyOnLoad child and the same path
        // would no longer find it.
        if(UI == null)
        {
            var ui = GameManager.ins.transform.Find("DontDestroyOnLoad").Find("LocalUI").gameObject;
            // The panel is reparented directly under GameManager, then reset to unit scale and
            // zero position, so that its layout does not inherit the old parent's offset.
            ui.transform.SetParent(GameManager.ins.transform);

            ui.transform.localScale = Vector3.one;
            ui.transform.localPosition = Vector3.zero;
            UI = ui.GetComponent<LocalUI>();
        }
        UI.gameObject.SetActive(true);
        UI.transform.SetAsLastSibling();
    }
    public static void CloseView()
    {
    }

    public static void ShowMessage(string msg, float time = 2)
    {
        ShowView();
        UI.ShowMessage(msg, time);
    }

    public static void ShowLog(bool show = true, bool allways = false)
    {
        ShowView();
        UI.ShowLog(show, allways);
    }

    public static void ShowUrl(string url)
    {
        ShowView();
        UI.ShowUrl(url);
    }

    public static void ShowPopUp(string str, Action sure, Action close)
    {
        ShowView();
        // The log view is hidden before the popup is shown.
        ShowLog(false, false);
        UI.ShowPopUp(str, sure, close);
    }

    public static void ShowPopNotice(string str)
    {
        ShowView();
        ShowLog(false, false);
        UI.ShowPopNotice(str);
    }
}
