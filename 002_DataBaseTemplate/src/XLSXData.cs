using System.Data;
using System.IO;
using ExcelDataReader;

namespace SmartArab
{
    /// <summary>
    /// Reads Excel workbooks into DataTables through ExcelDataReader.
    /// </summary>
    public static class XLSXData
    {
        /// <summary>The first sheet, every row (the first included) as a data row, one column per cell.</summary>
        public static DataTable ImportDataTableFromXLSX(string FileName)
        {
            DataTable dt = new DataTable();
            using (FileStream stream = File.Open(FileName, FileMode.Open, FileAccess.Read))
            using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(stream))
            {
                while (reader.Read())
                {
                    while (dt.Columns.Count < reader.FieldCount) dt.Columns.Add();
                    object[] values = new object[reader.FieldCount];
                    for (int i = 0; i < values.Length; i++) values[i] = reader.GetValue(i) ?? string.Empty;
                    dt.Rows.Add(values);
                }
            }
            return dt;
        }
    }
}
