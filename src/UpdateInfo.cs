/*
 * Holds update and maintenance notice data: the update text, a notice string, a canPlay flag and
 * per-platform notice values, each with a default.
 */
using UnityEngine;

public class UpdateInfo
{
    public string upInfo = "每次更新的内容";
    public string notice = "服务器维护中，维护时间：6：00 - 8：00";
    public int canPlay = 1;
    public int AndroidUpdateNotice;
    public int AndroidMinNotice = 1024*10;
    public int IOSUpdateNotice;
    public int IOSMinNotice = 1024*10;
}
