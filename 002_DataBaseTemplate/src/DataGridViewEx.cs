using System.Windows.Forms;

/// <summary>
/// The project's DataGridView, translated by Lang like a DataGridView.
/// </summary>
public class DataGridViewEx : DataGridView
{
}
