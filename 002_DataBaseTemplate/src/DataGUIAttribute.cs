using System;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;

/// <summary>
/// Describes how a data class's property is shown: its caption (GUIName), format, whether it is
/// shown, its column width, and the name of the form control that edits it (ControlName, empty for
/// none). The static methods move values between an object and those controls.
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public class DataGUIAttribute : Attribute
{
    public static string CurrencyFormat = "N2";
    public static string QtyFormat = "N0";

    public string GUIName { get; set; }
    public string Formatting { get; set; }
    public bool Visibility { get; set; }
    public int Width { get; set; }
    public string ControlName { get; set; }

    /// <summary>Each property that names a control, with that control of the form (names match regardless of case).</summary>
    static void ForEachControl(Form form, object obj, Action<PropertyInfo, DataGUIAttribute, Control> action)
    {
        foreach (PropertyInfo pi in obj.GetType().GetProperties())
        {
            DataGUIAttribute gui = (DataGUIAttribute)GetCustomAttribute(pi, typeof(DataGUIAttribute));
            if (gui == null || string.IsNullOrEmpty(gui.ControlName)) continue;
            Control[] found = form.Controls.Find(gui.ControlName, true);
            if (found.Length > 0) action(pi, gui, found[0]);
        }
    }

    /// <summary>Shows the object's values in the form's controls, formatted as each property says.</summary>
    public static void AssignFormValues(Form form, object obj)
    {
        ForEachControl(form, obj, (pi, gui, c) =>
        {
            object value = pi.GetValue(obj, null);
            if (c is CheckBox) ((CheckBox)c).Checked = value is bool && (bool)value;
            else if (c is DateTimePicker) ((DateTimePicker)c).Value = value is DateTime && (DateTime)value >= DateTimePicker.MinimumDateTime ? (DateTime)value : DateTime.Today;
            else if (value is IFormattable && !string.IsNullOrEmpty(gui.Formatting)) c.Text = ((IFormattable)value).ToString(gui.Formatting, CultureInfo.CurrentCulture);
            else c.Text = Convert.ToString(value);
        });
    }

    /// <summary>Reads the form's controls back into the object; text that does not parse gives the type's default.</summary>
    public static void AssignObjectValues(Form form, object obj)
    {
        ForEachControl(form, obj, (pi, gui, c) =>
        {
            Type type = pi.PropertyType;
            object value;
            if (c is CheckBox) value = ((CheckBox)c).Checked;
            else if (c is DateTimePicker) value = ((DateTimePicker)c).Value;
            else if (type == typeof(string)) value = c.Text;
            else if (type == typeof(int)) { int i; int.TryParse(c.Text, NumberStyles.Any, CultureInfo.CurrentCulture, out i); value = i; }
            else if (type == typeof(decimal)) { decimal d; decimal.TryParse(c.Text, NumberStyles.Any, CultureInfo.CurrentCulture, out d); value = d; }
            else if (type == typeof(DateTime)) { DateTime t; DateTime.TryParse(c.Text, out t); value = t; }
            else if (type == typeof(Guid)) { Guid g; Guid.TryParse(c.Text, out g); value = g; }
            else return;
            pi.SetValue(obj, value, null);
        });
    }

    /// <summary>Empties the form's controls that the object's properties name.</summary>
    public static void ClearFormControls(Form form, object obj)
    {
        ForEachControl(form, obj, (pi, gui, c) =>
        {
            if (c is CheckBox) ((CheckBox)c).Checked = false;
            else if (c is DateTimePicker) ((DateTimePicker)c).Value = DateTime.Today;
            else c.Text = string.Empty;
        });
    }
}
