/*
 * Translates the text of Windows Forms, Krypton and DevExpress controls between a base language
 * and English, using word pairs loaded from a lang.xlsx workbook in the application folder.
 * FillWords fills the shared static list once. After that, the GetTranslate and GetOriginal
 * lookups read that list and the shared CurrentLang setting. TranslateAllControls walks a control
 * tree and sends each recognised control type to a matching helper. Every helper passes its texts
 * through GetTranslate, so nothing changes until FillWords has loaded pairs and Translate is still
 * true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.IO;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraBars.Ribbon.ViewInfo;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars;


public class Lang
{
    /// <summary>
    /// Shared word pairs that every lookup scans in order; a duplicate Original resolves to its
    /// first entry.
    /// </summary>
    public static List<Lang> lstLang = new List<Lang>();
    /// <summary>
    /// Selects the language used by the single-argument lookups: 0 returns the Original text, 1
    /// returns the English text.
    /// </summary>
    public static int CurrentLang = 0;
    /// <summary>
    /// Turned off when the workbook is missing, which makes every lookup return its input
    /// unchanged.
    /// </summary>
    public static Boolean Translate = true;
    public static String[] DBWords = new String[0];
    public string Original { get; set; }
    public string English { get; set; }
    /// <summary>
    /// Replaces the shared list with the first two columns of each workbook row, trimmed. It is an
    /// instance method but only writes static state, so any Lang instance can call it.
    /// </summary>
    public void FillWords()
    {

        // Without the workbook, the list is emptied and translation is switched off instead of
        // reading a file that is not there.
        if (!File.Exists(Settings.GetAppPath()+"lang.xlsx")) { lstLang = new List<Lang>(); Translate = false;  return; }
        lstLang = new List<Lang>();
        DataTable dt = SmartArab.XLSXData.ImportDataTableFromXLSX(Settings.GetAppPath() + "lang.xlsx");
        foreach (DataRow row in dt.Rows)
        {
            Lang a = new Lang();
            a.Original = row[0].ToString().Trim();
            a.English = row[1].ToString().Trim();
            lstLang.Add(a);
        }
    }

    /// <summary>
    /// Strips line breaks and outer spaces from the input, then returns the first pair whose
    /// Original matches exactly. For example, with the pair ("X", "Y") and CurrentLang 1, the input
    /// " X\r\n" gives "Y". With no match, or a CurrentLang other than 0 or 1, the cleaned input
    /// comes back.
    /// </summary>
    public static string GetTranslate(String Original)
    {
        if (!Translate)return Original;
        Original=Original.Replace("\r", "").Replace("\n", "").Trim();
        foreach (Lang row in lstLang)
        {
           
            if (Original.Equals(row.Original))
            {
                if (CurrentLang == 0) return row.Original;
                if (CurrentLang == 1) return row.English;
            }
        }
        return Original;
    }
    /// <summary>
    /// Works like the lookup above, but the language index is given by the caller instead of being
    /// read from CurrentLang.
    /// </summary>
    public static string GetTranslate(String Original,int lang)
    {
        if (!Translate)return Original;
        Original = Original.Replace("\r", "").Replace("\n", "").Trim();
        foreach (Lang row in lstLang)
        {

            if (Original.Equals(row.Original))
            {
                if (lang == 0) return row.Original;
                if (lang == 1) return row.English;
            }
        }
        return Original;
    }
    /// <summary>
    /// Reverse lookup: the text is matched against the column of the current language and that
    /// pair's Original is returned. With the pair ("X", "Y") and CurrentLang 1, "Y" gives "X".
    /// Unmatched text comes back cleaned but untranslated.
    /// </summary>
    public static string GetOriginal(String translate)
    {
        if (!Translate)return translate;
        translate = translate.Replace("\r", "").Replace("\n", "").Trim();
        foreach (Lang row in lstLang)
        {
            if (CurrentLang == 0)
            {
                if (translate.Equals(row.Original)) return row.Original;
            }
            else if (CurrentLang == 1)
            {
                if (translate.Equals(row.English)) return row.Original;
            }
        }
        return translate;
    }
    /// <summary>
    /// Translates the parent's own text, then handles each child before recursing into it. Children
    /// are therefore covered at every depth, and a child's Text is looked up once more at the top
    /// of its own call.
    /// </summary>
    public static void TranslateAllControls(Control parent,string[] ExcludeControl)
    {


        parent.Text = Lang.GetTranslate(parent.Text);
        foreach (Control c in parent.Controls)
        {
            
                // An excluded name skips both the control and everything nested inside it, because
                // the recursion below is also bypassed.
                if (Array.Exists(ExcludeControl, x => x == c.Name)) continue;
                // The types are compared exactly, so a subclass of any listed type falls through
                // to the else branch and gets only the recursive walk.
                if (c.GetType().Equals(typeof(KryptonButton)) ||
                    c.GetType().Equals(typeof(CheckBox)) ||
                    c.GetType().Equals(typeof(KryptonLabel)) ||
                    c.GetType().Equals(typeof(LinkLabel)) ||
                    c.GetType().Equals(typeof(KryptonCheckBox)) ||
                    c.GetType().Equals(typeof(KryptonRadioButton)) ||
                    c.GetType().Equals(typeof(KryptonCheckButton)) ||
                    c.GetType().Equals(typeof(KryptonDropButton)) ||
                    c.GetType().Equals(typeof(GroupBox)) ||
                    c.GetType().Equals(typeof(Label)))
                {
                        c.Text = Lang.GetTranslate(c.Text);

                }
                else
                {

                    if (c.GetType().Equals(typeof(KryptonHeaderGroup)))
                    {
                        ((KryptonHeaderGroup)c).ValuesPrimary.Heading = Lang.GetTranslate(((KryptonHeaderGroup)c).ValuesPrimary.Heading);
                    }
                    else if (c.GetType().Equals(typeof(DataGridView)))
                    {
                        TranslateAllGridColumns((DataGridView)(c));
                        
                    }
                    else if (c.GetType().Equals(typeof(KryptonDataGridView)))
                    {
                        TranslateAllGridColumns((KryptonDataGridView)(c));

                    }
                    else if (c.GetType().Equals(typeof(DataGridViewEx)))
                    {
                        TranslateAllGridColumns((DataGridViewEx)(c));

                    }
                    else if (c.GetType().Equals(typeof(KryptonComboBox)))
                    {
                        TranslateComboBox((KryptonComboBox)c);

                    }
                    else if (c.GetType().Equals(typeof(TabControl)))
                    {
                        TranslateTabPages((TabControl)c);

                    }else if (c.GetType().Equals(typeof(ToolStrip)))
                    {
                        TranslateToolStrip((ToolStrip)c);

                    }
                    else if (c.GetType().Equals(typeof(RibbonControl)))
                    {
                        TranslateRibbonControl((RibbonControl)c);

                    }else if (c.GetType().Equals(typeof(StatusStrip)))
                    {
                        TranslateStatusBar((StatusStrip)c);
                    }
                }
            

            // This runs for handled controls too, so labels inside a GroupBox or a header group
            // are still reached.
            TranslateAllControls(c,ExcludeControl);
        }
    }

    /// <summary>
    /// Only visible columns are renamed. When a Salesa folder exists under the application path,
    /// the header holds both languages on two lines. For example, with the pair ("X", "Y") and
    /// header "X", the header becomes "Y", a newline, then "X", whichever of 0 or 1 CurrentLang is.
    /// </summary>
    public static void TranslateAllGridColumns(DataGridView datagridview)
    {
        foreach (DataGridViewColumn col in datagridview.Columns)
        {
           
                if (col.Visible)
                {
                    if (Directory.Exists(Settings.GetAppPath() + @"\Salesa"))
                    {
                        if (Lang.CurrentLang == 0) col.HeaderText = Lang.GetTranslate(col.HeaderText, 1) + Environment.NewLine + Lang.GetTranslate(col.HeaderText);
                        else col.HeaderText = Lang.GetTranslate(col.HeaderText) + Environment.NewLine + Lang.GetTranslate(col.HeaderText, 0);

                    }
                    else
                    {
                        col.HeaderText = Lang.GetTranslate(col.HeaderText);
                    }
                }
                
            
        }
    }
    private static void TranslateComboBox(KryptonComboBox combobox)
    {
        for (int i = 0; i < combobox.Items.Count; i++)
        {
            // Each item is replaced by its translated string, so items that were objects become
            // plain strings.
            combobox.Items[i] = Lang.GetTranslate(combobox.Items[i].ToString());
        }
    }
    private static void TranslateTabPages(TabControl tabcontrol)
    {
        foreach (TabPage tab in tabcontrol.TabPages)
        {
            tab.Text = Lang.GetTranslate(tab.Text);
        }
    }
    /// <summary>
    /// Collects menu items depth first, each parent before its children. Entries that are not menu
    /// items, such as separators, are left out together with anything below them.
    /// </summary>
    public static class GetAllMenuStripItems
    {
        public static List<ToolStripMenuItem> GetItems(MenuStrip menuStrip)
        {
            var items = new List<ToolStripMenuItem>();
            foreach (ToolStripMenuItem item in menuStrip.Items.OfType<ToolStripMenuItem>())
                GetMenuItems(item, items);
            return items;
        }
        private static void GetMenuItems(ToolStripMenuItem item, List<ToolStripMenuItem> items)
        {
            items.Add(item);
            foreach (ToolStripItem subItem in item.DropDownItems)
            {
                if (subItem is ToolStripMenuItem)
                    GetMenuItems((ToolStripMenuItem)subItem, items);
            }
        }
    }
    /// <summary>
    /// Unlike the tool strip helpers, this reaches every nested menu level through the collected
    /// flat list.
    /// </summary>
    public static void TranslateMenu(MenuStrip menu)
    {
        var ts = GetAllMenuStripItems.GetItems(menu);
        foreach (var t in ts)
        {
            t.Text = Lang.GetTranslate(t.Text);
        }
    }
    public static void TranslateContextMenu(ContextMenuStrip menu)
    {
        foreach (ToolStripItem t in menu.Items)
        {
            // Only top-level items are translated, and blank texts are left alone.
            if (t.Text.Trim().Length>0)t.Text = Lang.GetTranslate(t.Text);
        }
    }
    /// <summary>
    /// Translates the button and its direct drop-down items, one level deep.
    /// </summary>
    public static void TranslateToolStripSplitButton(ToolStripSplitButton toolstripsplitbutton)
    {
        toolstripsplitbutton.Text = Lang.GetTranslate(toolstripsplitbutton.Text);
        foreach (ToolStripItem t in toolstripsplitbutton.DropDownItems)
        {
            t.Text = Lang.GetTranslate(t.Text);
        }
    }
    /// <summary>
    /// Only the top-level items of the strip are translated; drop-down contents are not visited
    /// here.
    /// </summary>
    private static void TranslateToolStrip(ToolStrip toolstrips)
    {
        foreach (ToolStripItem ts in toolstrips.Items)
        {
            ts.Text = GetTranslate(ts.Text);
        }
    }
    /// <summary>
    /// A split button's drop-down items are translated first. Every status item, split button or
    /// not, then has its own text translated.
    /// </summary>
    private static void TranslateStatusBar(StatusStrip toolstrips)
    {
        foreach (ToolStripItem ts in toolstrips.Items)
        {
            if (ts.GetType().Equals(typeof(ToolStripSplitButton)))
            {
                ToolStripSplitButton splitbutton = (ToolStripSplitButton)ts;
                foreach (ToolStripItem item in splitbutton.DropDownItems)
                {
                    item.Text = GetTranslate(item.Text);
                }
            } 
                ts.Text = GetTranslate(ts.Text);
        }
    }
    /// <summary>
    /// Only items whose exact type is BarButtonItem get their captions translated, along with the
    /// page titles; groups and other item kinds keep their text.
    /// </summary>
    private static void TranslateRibbonControl(RibbonControl ribbon)
    {
        foreach (BarButtonItem ts in ribbon.Items.Where(x => x.GetType().Equals(typeof(BarButtonItem))))
        {
            ts.Caption = GetTranslate(ts.Caption);
        }
        foreach (RibbonPage item in ribbon.Pages)
            item.Text = GetTranslate(item.Text);
    }
}
