using System.IO;

/// <summary>
/// The connection settings that both programs share, kept in one file beside the programs through
/// Settings; every public property is stored, in the order written here.
/// </summary>
public class AppSetting
{
    public static string SettingFile = Settings.GetAppPath() + "AppSetting.dat";
    /// <summary>The text file beside the programs that holds the default database's name.</summary>
    public static string DefDatabase = Settings.GetAppPath() + "DefDatabase.txt";

    /// <summary>Index into the server list: 0 (localdb)\AccountDB, 1 (local).</summary>
    public static int SqlType { get; set; }
    public static string ServerName { get; set; } = "";
    public static bool SqlAuth { get; set; }
    public static string UserName { get; set; } = "";
    public static string Password { get; set; } = "";

    public static void ReadSetting()
    {
        if (!Settings.ReadSettings(SettingFile, new AppSetting()))
            throw new FileNotFoundException("لا توجد إعدادات إتصال محفوظة", SettingFile);
    }

    public static void SaveSetting()
    {
        Settings.SaveSettings(SettingFile, new AppSetting());
    }
}
