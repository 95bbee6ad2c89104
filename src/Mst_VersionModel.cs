/*
 * Plain holders for version data: an app status with keyed messages, plus per-platform entries.
 */
using System.Collections.Generic;

public class VersionInfoModel
{
    public AppInfo app;
    public Version version;
}

public class AppInfo
{
    public int status;
    public Dictionary<string,string> status_message = new Dictionary<string, string>();
}

public class Version
{
    public Ios ios;
    public Android android;
}
