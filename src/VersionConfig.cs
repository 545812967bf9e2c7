using System.Collections.Generic;

/// <summary>
/// Version.txt of the asset server, read by UpdateAsset with LitJson: the versions and every
/// file of the platform folder, keyed by its path under that folder.
/// </summary>
public class VersionConfig
{
    public string targetVersion;
    public string minVersion;
    public long TotalSize;
    public Dictionary<string, FileVersionInfo> FileInfoDict = new Dictionary<string, FileVersionInfo>();
}
