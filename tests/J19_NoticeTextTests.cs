/*
 * Checks NoticeText. An empty message logs and leaves the banner hidden. A real message activates
 * the banner and scrolls the text leftward 2 units a frame across its mask for round passes, after
 * which the banner closes and isRun goes false.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class J19_NoticeTextTests
{
    [Fact]
    public void J19_empty_notice_logs_otherwise_the_text_scrolls_round_times_and_the_banner_closes()
    {
        TestEngine.Fresh(RuntimePlatform.Android);
        var banner = new GameObject("banner");
        banner.SetActive(false);
        var mask = new GameObject("mask").transform;
        mask.SetParent(banner.transform);
        ((RectTransform)mask).sizeDelta = new Vector2(200, 40);
        var text = new GameObject("text").transform; // 100 wide
        text.SetParent(mask);
        text.gameObject.AddComponent<Text>();
        var notice = text.gameObject.AddComponent<NoticeText>();
        // Two full passes before the banner closes.
        notice.round = 2;

        string log = null;
        // Keeps only the message text of the last log entry.
        Application.LogCallback keep = (c, s, t) => log = c;
        Application.logMessageReceived += keep;
        notice.Get("");
        Application.logMessageReceived -= keep;
        Assert.Equal("没有消息了", log);
        Assert.False(banner.activeSelf);

        notice.Get("hello");
        Assert.True(banner.activeSelf);
        Assert.Equal("hello", text.GetComponent<Text>().text);
        // The text starts at the mask's right edge (200 wide, centred) and moves 2 units each
        // frame.
        Assert.Equal(100, text.localPosition.x);
        EngineHost.Frame();
        Assert.Equal(98, text.localPosition.x);
        // 150 steps of 2 from +100 to -200 (left edge of mask minus text width), then a frame to restart; twice.
        int frames = 1;
        while (notice.isRun && frames < 1000) { EngineHost.Frame(); frames++; }
        // Two passes of 151 frames each, counting the frame that starts the loop.
        Assert.Equal(302, frames);
        Assert.False(banner.activeSelf);
    }
}
