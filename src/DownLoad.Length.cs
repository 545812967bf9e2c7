public partial class DownLoad
{
    /// <summary>
    /// Size in bytes of the remote file, -1 when it can't be had (see Downloader.GetLength).
    /// </summary>
    public static long GetLength(string url)
    {
        return Downloader.GetLength(url);
    }
}
