// Stand-in for WinformsDirtyTracking's DirtyTracker: watches the edit controls of a form and says
// whether any changed since it was last marked clean.
using System;
using System.Windows.Forms;

namespace WinformsDirtyTracking
{
    public class DirtyTracker
    {
        public DirtyTracker(Form form)
        {
            Watch(form);
        }

        public bool IsDirty { get; private set; }

        public void MarkAsClean()
        {
            IsDirty = false;
        }

        void Watch(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                if (c is CheckBox) ((CheckBox)c).CheckedChanged += Changed;
                else if (c is RadioButton) ((RadioButton)c).CheckedChanged += Changed;
                else if (c is TextBoxBase || c is ComboBox || c is DateTimePicker) c.TextChanged += Changed;
                else Watch(c);
            }
        }

        void Changed(object sender, EventArgs e)
        {
            IsDirty = true;
        }
    }
}
