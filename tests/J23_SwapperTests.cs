/*
 * Checks Swapper. On enable, only the first character is active. Each frame where the pressed
 * rectangle starts at Screen.width - 100 advances to the next character, wrapping from the last
 * back to the first.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class J23_SwapperTests
{
    [Fact]
    public void J23_first_character_shown_and_the_corner_button_steps_to_the_next_wrapping()
    {
        TestEngine.Fresh(RuntimePlatform.Android);
        var go = new GameObject("swapper");
        go.SetActive(false);
        var swapper = go.AddComponent<Swapper>();
        swapper.character = new[] { new GameObject("a"), new GameObject("b"), new GameObject("c") };
        go.SetActive(true);
        string Shown() => string.Concat(swapper.character.Select(c => c.activeSelf ? 1 : 0));
        Assert.Equal("100", Shown());

        // A press at the left-hand corner is ignored.
        GUI.pressedRect = new Rect(0, 0, 100, 100); // the other corner
        EngineHost.Frame();
        Assert.Equal("100", Shown());
        foreach (var want in new[] { "010", "001", "100" })
        {
            GUI.pressedRect = new Rect(Screen.width - 100, 0, 100, 100);
            EngineHost.Frame();
            Assert.Equal(want, Shown());
        }
    }
}
