using DevExpress.XtraGrid.Localization;

/// <summary>
/// The grid's own strings for this program; made active by the bill screen.
/// </summary>
public class MyGridLocalizer : GridLocalizer
{
}
