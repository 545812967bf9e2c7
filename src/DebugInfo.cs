/*
 * Draws an IMGUI overlay with two readouts. A frame rate averaged over the last 60 frame times
 * appears at bottom centre. Once AddMsInfo has been called, a latency figure also appears at top
 * right, coloured green under 100, yellow under 200 and red otherwise.
 */
using UnityEngine;
using System.Collections.Generic;

public class DebugInfo : MonoBehaviour {

    private int index;
    private float[] times;
    private float fps = 0;
    public static DebugInfo ins;
    private float now;
    private int i = 0;
    private List<float> mss = new List<float>();
    private int maxMsCount = 1;

    void Start() {
        times = new float[60];
        index = 0;
        now = Time.time;
        i = 0;
        // ins stays null until Start runs.
        ins = this;
    }

    private float nowMs;
    /// <summary>
    /// Averages the new sample with the kept ones, then trims to maxMsCount, so with 1 the shown
    /// value is the mean of the previous and new samples. It is scaled by 1000 and truncated, e.g.
    /// 0.1 and 0.15 give 125.
    /// </summary>
    public void AddMsInfo(float ms) {
        mss.Add(ms);
        nowMs = 0;
        foreach (var item in mss) {
            nowMs += item;
        }
        nowMs /= mss.Count;
        if (mss.Count > maxMsCount) {
            mss.RemoveAt(0);
        }
        nowMs = (int)(nowMs * 1000);
    }

    void Update() {
        float sum = 0;
        int count = times.Length;
        // Ring buffer of 60 frame times; until it fills, unused slots are zero, so the value reads
        // high early on.
        times[index % count] = Time.deltaTime;
        index++;
        for (int i = 0; i < count; i++) {
            sum += times[i];
        }
        if (sum > 0) {
            fps = count / sum;
        }
    }

    void OnGUI() {
        GUIStyle labelStyle = new GUIStyle();
        labelStyle.fontSize = 28;
        labelStyle.alignment = TextAnchor.MiddleCenter;
        Rect labelRect = new Rect(Screen.width / 2 - 60, Screen.height - 30, 120, 30);
        labelStyle.normal.textColor = Color.red;
        GUI.Label(labelRect, (Mathf.Round(fps * 10) / 10).ToString() + "", labelStyle);
        if (nowMs != 0) {
            GUIStyle labelStyle2 = new GUIStyle();
            labelStyle2.fontSize = 28;
            labelStyle2.alignment = TextAnchor.MiddleCenter;
            Rect labelRect2 = new Rect(Screen.width - 100, 0, 100, 30);
            if (nowMs < 100) {
                labelStyle2.normal.textColor = Color.green;
            } else if (nowMs < 200) {
                labelStyle2.normal.textColor = Color.yellow;
            } else {
                labelStyle2.normal.textColor = Color.red;
            }
            GUI.Label(labelRect2, nowMs.ToString() + "ms", labelStyle2);
        }
    }
}
