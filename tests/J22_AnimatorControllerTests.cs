/*
 * Checks that AnimatorController splits "name,value" or "name;value" strings and applies the
 * parameter to every animator in its list. SwapVisibility toggles the active state of a given
 * object.
 */
using System;
using System.Globalization;
using UnityEngine;
using Xunit;

public class J22_AnimatorControllerTests
{
    [Fact]
    public void J22_key_value_strings_set_every_animator_and_SwapVisibility_flips()
    {
        TestEngine.Fresh(RuntimePlatform.Android);
        var culture = CultureInfo.CurrentCulture;
        // The invariant culture makes "1.5" parse with a decimal point whatever the machine's
        // culture.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        var ac = new GameObject("ui").AddComponent<AnimatorController>();
        ac.animators = new[] { new GameObject("a").AddComponent<Animator>(), new GameObject("b").AddComponent<Animator>() };
        ac.SetFloat("speed,1.5");
        ac.SetInt("level;3");
        ac.SetBool("open,True");
        // For a trigger, only the name before the separator is used.
        ac.SetTrigger("jump,ignored");
        foreach (var a in ac.animators)
        {
            Assert.Equal(1.5f, a.floats["speed"]);
            Assert.Equal(3, a.integers["level"]);
            Assert.True(a.bools["open"]);
            Assert.Equal(new[] { "jump" }, a.triggers);
        }
        // A string with no separator has no value part and throws.
        Assert.Throws<IndexOutOfRangeException>(() => ac.SetInt("level"));

        var panel = new GameObject("panel");
        ac.SwapVisibility(panel);
        Assert.False(panel.activeSelf);
        ac.SwapVisibility(panel);
        Assert.True(panel.activeSelf);
        CultureInfo.CurrentCulture = culture;
    }
}
