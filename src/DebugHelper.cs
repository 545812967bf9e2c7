/*
 * Mirrors Unity log output into an on-screen panel. OnEnable subscribes HandleLog when
 * GameManager's isShowLog is set or in the Windows editor, and HandleLog flattens each message to
 * one line. ShowInput keeps a rolling buffer of about 5000 characters, redraws the text and brings
 * the panel to the front. OnClickOut copies the text to the clipboard on Windows, or through an
 * Android activity method.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DebugHelper : MonoBehaviour {

    public Text logInfoText;
    public InputField outInput;

    private List<string> strs = new List<string>();

    private void Awake() {
        transform.GetComponent<MyToggle>().onClick.AddListener(() => { transform.SetAsLastSibling(); });
    }

    private void OnEnable() {
        if (GameManager.ins.isShowLog || Application.platform == RuntimePlatform.WindowsEditor) {
            Application.logMessageReceived += HandleLog;
        }
        transform.SetParent(GameManager.ins.transform);
    }

    private void OnDisable() {
        // Removing a handler that was never added does nothing, so both disable and destroy can
        // unsubscribe.
        Application.logMessageReceived -= HandleLog;
    }

    private void OnDestroy() {
        Application.logMessageReceived -= HandleLog;
    }

    public int CoreLength() {
        int count = 0;
        foreach (var item in strs) {
            count += item.Length;
        }
        return count;
    }

    public void ShowInput(object str) {
        strs.Add(str.ToString());
        // Oldest entries are dropped until the total is at most 5000 characters, not counting
        // separators. E.g. entries of 3000 and 2500 leave only the 2500 one, and a single entry
        // over 5000 empties the list.
        while (CoreLength() > 5000) {
            strs.RemoveAt(0);
        }
        string all = "";
        foreach (var item in strs) {
            all += item + "\r\n";
        }
        RectTransform textRect = logInfoText.GetComponent<RectTransform>();
        RectTransform viewRect = logInfoText.transform.parent.GetComponent<RectTransform>();
        logInfoText.text = all;
        // Sizing and layout are forced now so that sizeDelta below reflects the new text before
        // the text is positioned.
        logInfoText.GetComponent<ContentSizeFitter>().SetLayoutVertical();
        LayoutRebuilder.ForceRebuildLayoutImmediate(textRect);
        logInfoText.transform.localPosition = new Vector3(0, textRect.sizeDelta.y - viewRect.sizeDelta.y / 2);
        transform.SetAsLastSibling();
    }

    public void OnClickOut() {
        outInput.gameObject.SetActive(true);
        outInput.text = logInfoText.text;
        if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor) {
            GUIUtility.systemCopyBuffer = outInput.text;
            LocalController.ShowMessage("已导出到剪贴板");
        } else if (Application.platform == RuntimePlatform.Android) {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            jc.GetStatic<AndroidJavaObject>("currentActivity").Call("CopyClip", outInput.text);
        }
    }

    public void OnClear() {
        strs.Clear();
        outInput.text = logInfoText.text = "";
    }

    private void HandleLog(string message, string stackTrace, LogType type) {
        string s = "";
        if (type == LogType.Error) {
            s = type.ToString() + ":" + message + "\n stack: " + stackTrace;
        } else if (type == LogType.Exception) {
            s = type.ToString() + ":" + message + "\n stack: " + stackTrace;
        } else if (type == LogType.Log) {
            // Warnings and asserts leave s empty and are dropped below; plain logs keep only their
            // first line.
            s = message.Split('\n')[0];
        }
        s = s.Replace("\r\n", "").Replace("\r", "").Replace("\n", "");
        if (string.IsNullOrEmpty(s)) { return; }
        ShowInput(s);
    }
}
