using DevExpress.Data;

/// <summary>
/// One footer total of a grid: the column it sums or counts, the kind of summary and the caption
/// shown before the value.
/// </summary>
public class ColumnsTotals
{
    public string ColumnName { get; set; }
    public SummaryItemType summaryType { get; set; }
    public string TotalName { get; set; }
}
