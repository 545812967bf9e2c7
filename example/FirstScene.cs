using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

/// <summary>
/// Does the engine's part for the app's first scene: builds the objects with the children and components that the
/// scripts look up by name or that the Inspector sets, then activates the root so Awake/OnEnable run in scene order.
/// GameManager sits on the Canvas, the object the phone answers PhoneCameraManager through.
/// </summary>
public static class FirstScene
{
    public static GameObject Build(bool useLocalScript = false, bool useLocalPrefable = false, ABType aBType = default)
    {
        var root = new GameObject("Canvas");
        // The root stays inactive while it is built, so no Awake or OnEnable runs before the
        // children and Inspector fields below exist.
        root.SetActive(false);
        var manager = root.AddComponent<GameManager>();
        manager.useLocalScript = useLocalScript;
        manager.useLocalPrefable = useLocalPrefable;
        manager.aBType = aBType;
        root.AddComponent<DebugInfo>();
        // The child names and nesting must match the paths the scripts look up. For example,
        // AndroidUpdateUI.FindChild reads "popUP/Slider/progresstext" under its own object.
        var keep = Child(root, "DontDestroyOnLoad");

        var openLog = Child(keep, "openLog");
        openLog.AddComponent<Image>();
        openLog.AddComponent<MyToggle>();
        var helper = openLog.AddComponent<DebugHelper>();
        var logText = Child(Child(openLog, "scroll"), "logInfo");
        // The Text is handed straight to the helper's field instead of being found by path.
        helper.logInfoText = logText.AddComponent<Text>();
        logText.AddComponent<ContentSizeFitter>();
        var outInput = Child(openLog, "outInput");
        helper.outInput = outInput.AddComponent<InputField>();
        outInput.SetActive(false);

        var curves = Child(keep, "CurveConfig").AddComponent<CurveConfig>();
        // lerp, up and xxx rise linearly from 0 to 1; down falls from 1 to 0 over the same span.
        curves.lerp = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
        curves.up = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
        curves.down = new AnimationCurve(new Keyframe(0, 1), new Keyframe(1, 0));
        curves.xxx = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));

        var ad = Child(keep, "LocalADUI");
        ad.AddComponent<LocalADUI>();
        var close = Child(ad, "close");
        close.AddComponent<Image>();
        close.AddComponent<Button>();
        Child(close, "closefill").AddComponent<Image>();
        var adImage = Child(ad, "RawImage");
        adImage.AddComponent<RawImage>();
        adImage.AddComponent<Button>();
        // This object is left inactive, as are the update UI and popups below; their scripts show
        // them with SetActive(true), as AndroidUpdateUI.SetUpdate does.
        ad.SetActive(false);

        var update = Child(keep, "AndroidUpdateUI");
        update.AddComponent<AndroidUpdateUI>();
        var popUp = Child(update, "popUP");
        var slider = Child(popUp, "Slider");
        slider.AddComponent<Slider>();
        Child(slider, "progresstext").AddComponent<Text>();
        Child(popUp, "shoudonggengxing").AddComponent<Button>();
        Child(popUp, "speed").AddComponent<Text>();
        // This chain gives the path popUP/bg/bg/scroll/updateContent that AndroidUpdateUI reads.
        Child(Child(Child(Child(popUp, "bg"), "bg"), "scroll"), "updateContent").AddComponent<Text>();
        update.SetActive(false);

        var ui = Child(keep, "LocalUI");
        ui.AddComponent<LocalUI>();
        Child(ui, "notice").AddComponent<Text>();
        Child(ui, "log").SetActive(false);
        var speak = Child(ui, "speak");
        Child(speak, "speak").AddComponent<Text>();
        var pop = Child(ui, "popUP");
        var buttons = Child(pop, "button");
        Child(buttons, "Text").AddComponent<Text>();
        Child(buttons, "sure").AddComponent<Button>();
        Child(buttons, "quxiao").AddComponent<Button>();
        pop.SetActive(false);
        var notice = Child(ui, "popNotice");
        var noticeButtons = Child(notice, "button");
        Child(noticeButtons, "Text").AddComponent<Text>();
        Child(noticeButtons, "quit").AddComponent<Button>();
        notice.SetActive(false);
        var progress = Child(ui, "Slider");
        progress.AddComponent<Slider>();
        Child(progress, "progress").AddComponent<Text>();
        Child(progress, "progressparticulars").AddComponent<Text>();

        var startVideo = Child(keep, "startVideo");
        startVideo.AddComponent<VideoPlayer>();
        startVideo.SetActive(false);

        var image = Child(Child(root, "Image"), "RawImage");
        image.AddComponent<RawImage>();
        image.AddComponent<VideoPlayer>();

        // Activation runs Awake/OnEnable in hierarchy order, and children deactivated above stay
        // inactive.
        root.SetActive(true);
        return root;
    }

    static GameObject Child(GameObject parent, string name)
    {
        var child = new GameObject(name);
        // With worldPositionStays false, the child keeps its default local transform under the
        // parent.
        child.transform.SetParent(parent.transform, false);
        return child;
    }
}
