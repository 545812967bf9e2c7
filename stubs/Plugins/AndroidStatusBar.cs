// Stand-in for the AndroidStatusBar script (the phone's status bar look), for running the project's scripts outside Unity.

/// <summary>Keeps the status bar settings it is given.</summary>
public static class AndroidStatusBar
{
    public enum States { Unknown, Visible, VisibleOverContent, TranslucentOverContent, Hidden }

    public static bool dimmed { get; set; }
    public static States statusBarState { get; set; } = States.Visible;
}
