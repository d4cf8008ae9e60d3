// Stand-in for the Krypton toolkit: the control types that Lang tests for, each on the Windows
// Forms control it resembles.
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    public class KryptonButton : Button { }
    public class KryptonLabel : Label { }
    public class KryptonCheckBox : CheckBox { }
    public class KryptonRadioButton : RadioButton { }
    public class KryptonCheckButton : CheckBox { public KryptonCheckButton() { Appearance = Appearance.Button; } }
    public class KryptonDropButton : Button { }
    public class KryptonDataGridView : DataGridView { }
    public class KryptonComboBox : ComboBox { }

    public class HeaderValues
    {
        public string Heading { get; set; } = "";
    }

    public class KryptonHeaderGroup : GroupBox
    {
        public HeaderValues ValuesPrimary { get; } = new HeaderValues();
    }
}
