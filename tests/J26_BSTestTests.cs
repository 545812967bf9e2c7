using UnityEngine;
using Xunit;

public class J26_BSTestTests
{
    [Fact]
    public void J26_reset_linear_lerp_and_curve_buttons_move_the_object()
    {
        TestEngine.Fresh(RuntimePlatform.Android);
        var bs = new GameObject("bs").AddComponent<BSTest>();
        // Start moves key 1 to (3, 0.5): at x = 1.5, half way between the flat keys, the curve gives 1.25.
        bs.curve = new AnimationCurve(new Keyframe(0, 2), new Keyframe(1, 1));
        var t = bs.transform;
        void Hold(string label, int frames) { GUILayout.heldLabel = label; for (int i = 0; i < frames; i++) EngineHost.Frame(); GUILayout.heldLabel = null; }

        Hold("匀速移动", 10); // 0.1 a frame towards (0, 0, 10)
        Assert.Equal(1f, t.position.z, 4);
        Hold("变速移动", 2); // a tenth of the way on from the last linear step's start
        Assert.Equal(0.9f + 0.91f, t.position.z, 4);
        Hold("复位", 1);
        Assert.Equal(Vector3.zero, t.position);
        Hold("自定义变速2", 75); // x = 1.5 after 75 frames of 0.02 s
        Assert.Equal(12.5f, t.position.z, 2);
        Hold("复位", 1);
        Hold("自定义变速", 75); // clamped at the target
        Assert.Equal(10f, t.position.z, 4);
    }
}
