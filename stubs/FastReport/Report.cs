// Stand-in for the FastReport engine (a renderer, not rebuilt): Report loads a .frx layout's XML
// (pages with Name, Tag, Visible; TextObject and PictureObject, DataBand with a DataSource),
// Prepare() fills [source.column] and [parameter] in the text objects of the visible pages from the
// registered data (a DataBand's objects once per row of its source, the others from the first
// row; a picture as its name in brackets), Show() shows the prepared text in a window, Design() shows the layout, and PDFExport
// writes the prepared pages' text to a file.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;

namespace FastReport
{
    public class Base
    {
        internal XElement Element;

        public string Name { get; set; } = "";
        public virtual bool Visible { get; set; } = true;
        public List<Base> Objects { get; } = new List<Base>();

        internal static Base From(XElement e)
        {
            Base b;
            switch (e.Name.LocalName)
            {
                case "ReportPage": b = new ReportPage { Tag = (string)e.Attribute("Tag") }; break;
                case "TextObject": b = new TextObject { Text = (string)e.Attribute("Text") ?? "" }; break;
                case "PictureObject": b = new PictureObject(); break;
                case "DataBand": b = new DataBand { DataSource = (string)e.Attribute("DataSource") ?? "" }; break;
                default: b = new Base(); break;
            }
            b.Element = e;
            b.Name = (string)e.Attribute("Name") ?? "";
            b.Visible = (string)e.Attribute("Visible") != "false";
            foreach (XElement child in e.Elements()) b.Objects.Add(From(child));
            return b;
        }

        internal IEnumerable<Base> AllObjects()
        {
            foreach (Base o in Objects)
            {
                yield return o;
                foreach (Base d in o.AllObjects()) yield return d;
            }
        }
    }

    public class ReportComponentBase : Base { }
    public class PictureObject : ReportComponentBase { }
    public class DataBand : Base { public string DataSource { get; set; } }

    public class TextObject : ReportComponentBase
    {
        public string Text { get; set; }
    }

    public class ReportPage : Base
    {
        public object Tag { get; set; }
    }

    public class Report : IDisposable
    {
        readonly Dictionary<string, DataTable> data = new Dictionary<string, DataTable>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        Base root = new Base();

        public string FileName { get; private set; }
        public List<ReportPage> Pages { get; } = new List<ReportPage>();
        public List<Base> AllObjects { get { return root.AllObjects().ToList(); } }

        /// <summary>The text of each prepared page, line by line.</summary>
        public List<List<string>> PreparedPages { get; } = new List<List<string>>();

        public void Load(string fileName)
        {
            FileName = fileName;
            root = Base.From(XDocument.Load(fileName).Root);
            Pages.Clear();
            Pages.AddRange(root.Objects.OfType<ReportPage>());
        }

        public void RegisterData(DataTable table, string name)
        {
            data[name] = table;
        }

        public void SetParameterValue(string name, object value)
        {
            parameters[name] = value;
        }

        public Base FindObject(string name)
        {
            return root.AllObjects().FirstOrDefault(o => o.Name == name);
        }

        public bool Prepare()
        {
            PreparedPages.Clear();
            foreach (ReportPage page in Pages.Where(p => p.Visible))
            {
                var lines = new List<string>();
                Fill(page, null, lines);
                PreparedPages.Add(lines);
            }
            return true;
        }

        void Fill(Base parent, DataRow[] rows, List<string> lines)
        {
            foreach (Base o in parent.Objects.Where(o => o.Visible))
            {
                var band = o as DataBand;
                DataTable table;
                if (band != null && data.TryGetValue(band.DataSource, out table))
                {
                    foreach (DataRow row in table.Rows) Fill(band, new[] { row }, lines);
                    continue;
                }
                var text = o as TextObject;
                if (text != null) lines.Add(Expand(text.Text, rows == null ? null : rows[0]));
                if (o is PictureObject) lines.Add("[" + o.Name + "]");
                Fill(o, rows, lines);
            }
        }

        /// <summary>[source.column] from the band's row or the source's first row; [name] from the parameters.</summary>
        string Expand(string text, DataRow bandRow)
        {
            return Regex.Replace(text, @"\[([^\[\].]+)(?:\.([^\[\]]+))?\]", m =>
            {
                if (!m.Groups[2].Success)
                    return parameters.ContainsKey(m.Groups[1].Value) ? Convert.ToString(parameters[m.Groups[1].Value]) : m.Value;
                DataTable table;
                if (!data.TryGetValue(m.Groups[1].Value, out table) || !table.Columns.Contains(m.Groups[2].Value)) return m.Value;
                DataRow row = bandRow != null && bandRow.Table == table ? bandRow : table.Rows.Cast<DataRow>().FirstOrDefault();
                return row == null ? "" : Convert.ToString(row[m.Groups[2].Value]);
            });
        }

        public string PreparedText()
        {
            return string.Join("\f", PreparedPages.Select(p => string.Join(Environment.NewLine, p)));
        }

        public void Show()
        {
            Show(true);
        }

        /// <summary>
        /// Shows the prepared text in a plain read-only text box, whereas FastReport's Show opens
        /// its preview window on the rendered pages.
        /// </summary>
        public void Show(bool modal)
        {
            Prepare();
            ShowText("Preview", PreparedText().Replace("\f", Environment.NewLine + new string('-', 40) + Environment.NewLine), modal);
        }

        /// <summary>
        /// Shows the loaded layout's XML as read-only text, whereas FastReport opens its report
        /// designer here; before any Load the box is empty.
        /// </summary>
        public void Design()
        {
            ShowText("Designer - " + FileName, root.Element == null ? "" : root.Element.ToString(), true);
        }

        static void ShowText(string title, string text, bool modal)
        {
            var form = new Form { Text = title, Size = new Size(700, 500), RightToLeft = RightToLeft.Yes, StartPosition = FormStartPosition.CenterScreen };
            form.Controls.Add(new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, Text = text });
            if (modal) form.ShowDialog(); else form.Show();
        }

        /// <summary>
        /// Does nothing in this stub, while FastReport's Report, a component, frees its objects and
        /// data when disposed.
        /// </summary>
        public void Dispose()
        {
        }
    }
}

namespace FastReport.Export.Pdf
{
    public class PDFExport
    {
        /// <summary>
        /// Author, Creator, Producer, EmbeddingFonts and HasMultipleFiles are stored but never read
        /// in this stub, while FastReport's PDFExport applies them to the PDF it writes.
        /// </summary>
        public string Author { get; set; }
        public string Creator { get; set; }
        public string Producer { get; set; }
        public bool EmbeddingFonts { get; set; }
        public bool HasMultipleFiles { get; set; }

        /// <summary>Writes the prepared pages' text to the file, pages parted by a form feed.</summary>
        public void Export(Report report, string fileName)
        {
            // The file gets plain text, not the PDF document FastReport writes, and its pages are
            // those left by the last Prepare or Show call.
            System.IO.File.WriteAllText(fileName, report.PreparedText());
        }
    }
}
