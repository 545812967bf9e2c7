// Stand-in for the Unity engine's video player (UnityEngine.Video), for running the project's scripts outside Unity.
namespace UnityEngine.Video
{
    /// <summary>
    /// Decodes nothing: it keeps url, frame and frameCount (the host or a test sets frameCount, as a
    /// real video would). Preparing is immediate: Prepare, or Play on an unprepared player, raises
    /// prepareCompleted at once when a url is set; without one nothing happens.
    /// </summary>
    public class VideoPlayer : Behaviour
    {
        public delegate void EventHandler(VideoPlayer source);
        public delegate void FrameReadyEventHandler(VideoPlayer source, long frameIdx);

        public event EventHandler prepareCompleted;

        string m_Url = "";

        /// <summary>A new url has to be prepared again.</summary>
        public string url
        {
            get => m_Url;
            set { if (value != m_Url) { m_Url = value ?? ""; isPrepared = false; isPlaying = false; } }
        }
        public long frame { get; set; }
        public ulong frameCount { get; set; }
        public RenderTexture targetTexture { get; set; }
        public bool isPrepared { get; private set; }
        public bool isPlaying { get; private set; }

        public void Prepare()
        {
            if (isPrepared || string.IsNullOrEmpty(m_Url)) return;
            isPrepared = true;
            prepareCompleted?.Invoke(this);
        }

        public void Play()
        {
            Prepare();
            if (isPrepared) isPlaying = true;
        }
    }
}
