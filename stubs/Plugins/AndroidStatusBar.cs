// Stand-in for the AndroidStatusBar script (the phone's status bar look), for running the project's scripts outside Unity.
using System.Collections.Generic;

/// <summary>Keeps the status bar settings it is given and records each change.</summary>
public static class AndroidStatusBar
{
    public enum States { Unknown, Visible, VisibleOverContent, TranslucentOverContent, Hidden }

    static bool isDimmed;
    static States state = States.Visible;

    /// <summary>Each change as "dimmed=..." or "statusBarState=...".</summary>
    public static readonly List<string> calls = new List<string>();

    public static bool dimmed
    {
        get => isDimmed;
        set { isDimmed = value; calls.Add("dimmed=" + value); }
    }

    public static States statusBarState
    {
        get => state;
        set { state = value; calls.Add("statusBarState=" + value); }
    }
}
