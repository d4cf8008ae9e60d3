using System.IO;

/// <summary>
/// The report layouts (.frx) of the program's Reports folder.
/// </summary>
public static class Reports
{
    public static string ReportFolder = Settings.GetAppPath() + "Reports" + Path.DirectorySeparatorChar;

    /// <summary>Loads a layout from the report folder into the report; a new layout that has no file yet starts empty.</summary>
    public static void InitReport(FastReport.Report report, string file, bool isNew)
    {
        if (isNew && !File.Exists(ReportFolder + file)) return;
        report.Load(ReportFolder + file);
    }

    public static void DesignReport(FastReport.Report report)
    {
        report.Design();
    }
}
