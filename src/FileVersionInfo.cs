/// <summary>
/// One file of Version.txt: its path under the platform folder, lowercase hex MD5 and size in bytes.
/// </summary>
public class FileVersionInfo
{
    public string File;
    public string MD5;
    public long Size;
}
