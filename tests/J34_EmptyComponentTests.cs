/*
 * Attaches components that should have no visible effect, runs them through updates, gizmo drawing
 * and destruction, and requires an empty log; AddLink is only constructed.
 */
using UnityEngine;
using Xunit;

public class J34_EmptyComponentTests
{
    [Fact]
    public void J34_the_empty_components_attach_and_run_their_lifecycle_and_AddLink_constructs_without_its_body()
    {
        TestEngine.Fresh(RuntimePlatform.Android);
        var go = new GameObject("empty");
        go.AddComponent<AppStatusBar>();
        go.AddComponent<WebViewControllerLocal>();
        go.AddComponent<HtmlText>();
        go.AddComponent<OnDrawGizmo>();
        // CurveConfig gets a linear curve from (0,0) to (1,1) so it has a curve to work with.
        go.AddComponent<CurveConfig>().lerp = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
        EngineHost.Run(0.1f);
        EngineHost.DrawGizmos(go);
        Object.Destroy(go);
        // Destroy completes on this frame, so teardown runs before the log check.
        EngineHost.Frame();
        Assert.Empty(TestEngine.Log);

        // Only construction is checked; any exception fails the test.
        new AddLink();
    }
}
