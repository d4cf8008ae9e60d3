// Stand-in for DevExpress.XtraEditors: the editors, buttons, panels, navigator and repository
// items that the project's forms use, each on the nearest Windows Forms control.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public enum FindPanelBehavior { Default, Filter, Search }
    public enum NavigatorButtonsTextLocation { None, Begin, Center, End }

    public class FormIconOptions
    {
        readonly Form form;

        public FormIconOptions(Form form)
        {
            this.form = form;
        }

        public Icon Icon { get { return form.Icon; } set { form.Icon = value; } }
    }

    public class XtraForm : Form
    {
        public XtraForm()
        {
            IconOptions = new FormIconOptions(this);
        }

        public FormIconOptions IconOptions { get; private set; }
    }

    public class LabelControl : Label
    {
        public LabelControl()
        {
            AutoSize = true;
        }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class ImageOptions
    {
        readonly ButtonBase owner;

        public ImageOptions(ButtonBase owner)
        {
            this.owner = owner;
        }

        public Image Image
        {
            get { return owner.Image; }
            set { owner.Image = value; owner.ImageAlign = ContentAlignment.MiddleLeft; owner.TextImageRelation = TextImageRelation.ImageBeforeText; }
        }
    }

    public class SimpleButton : Button
    {
        public SimpleButton()
        {
            ImageOptions = new ImageOptions(this);
        }

        public ImageOptions ImageOptions { get; private set; }
    }

    /// <summary>A button whose right-hand arrow part opens its drop-down menu; the rest clicks.</summary>
    public class DropDownButton : SimpleButton
    {
        const int ArrowWidth = 18;
        bool onArrow;

        public DevExpress.XtraBars.PopupMenu DropDownControl { get; set; }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            onArrow = e.X >= Width - ArrowWidth;
            base.OnMouseDown(e);
        }

        protected override void OnClick(EventArgs e)
        {
            if (onArrow && DropDownControl != null)
            {
                onArrow = false;
                DropDownControl.ShowPopup(PointToScreen(new Point(0, Height)));
                return;
            }
            base.OnClick(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int x = Width - ArrowWidth;
            e.Graphics.DrawLine(SystemPens.ControlDark, x, 4, x, Height - 4);
            e.Graphics.FillPolygon(SystemBrushes.ControlText, new[] { new Point(x + 5, Height / 2 - 2), new Point(x + 13, Height / 2 - 2), new Point(x + 9, Height / 2 + 2) });
        }
    }

    public class TextEdit : TextBox
    {
        RepositoryItemTextEdit properties;

        public TextEdit()
        {
            Properties = new RepositoryItemTextEdit();
        }

        public RepositoryItemTextEdit Properties
        {
            get { return properties; }
            protected set { properties = value; properties.OwnerEdit = this; }
        }

        /// <summary>
        /// EditValue is kept as Text, so a value set here reads back as its string: 5 comes back as
        /// "5". A DevExpress TextEdit returns the object that was assigned.
        /// </summary>
        public object EditValue { get { return Text; } set { Text = Convert.ToString(value); } }
        public object MenuManager { get; set; }
        public event EventHandler EditValueChanged;

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (EditValueChanged != null) EditValueChanged(this, e);
        }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            Multiline = true;
            ScrollBars = ScrollBars.Vertical;
        }
    }

    /// <summary>A text box with the editor buttons of its Properties shown at its side.</summary>
    public class ButtonEdit : TextEdit
    {
        public ButtonEdit()
        {
            base.Properties = new RepositoryItemButtonEdit();
        }

        public new RepositoryItemButtonEdit Properties { get { return (RepositoryItemButtonEdit)base.Properties; } }
        public event ButtonPressedEventHandler ButtonClick;

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            EditorButton.AddButtons(this, Properties.Buttons, PerformClick);
        }

        /// <summary>
        /// Only the editor's own ButtonClick is raised here. Handlers on Properties.ButtonClick run
        /// only through RaiseButtonClick, whereas in DevExpress a button click reaches them too.
        /// </summary>
        public void PerformClick(EditorButton button)
        {
            if (ButtonClick != null) ButtonClick(this, new ButtonPressedEventArgs(button));
        }
    }

    /// <summary>A combo box whose text may hold any value; DisableTextEditor stops typing.</summary>
    public class ComboBoxEdit : ComboBox
    {
        public ComboBoxEdit()
        {
            Properties = new RepositoryItemComboBox(this);
        }

        public RepositoryItemComboBox Properties { get; private set; }
        public object EditValue { get { return Text; } set { Text = Convert.ToString(value); } }
        public event EventHandler EditValueChanged;

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (EditValueChanged != null) EditValueChanged(this, e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (Properties.TextEditStyle != TextEditStyles.Standard) e.Handled = true;
            base.OnKeyPress(e);
        }
    }

    public class DateEdit : DateTimePicker
    {
        public DateEdit()
        {
            Properties = new RepositoryItemDateEdit();
            Format = DateTimePickerFormat.Custom;
            // The display format is fixed at day/month/year in this stub, and
            // Properties.EditFormat is not read. A DevExpress DateEdit follows its format settings
            // and the current culture.
            CustomFormat = "dd/MM/yyyy";
        }

        public RepositoryItemDateEdit Properties { get; private set; }
        /// <summary>
        /// Any value that is not a DateTime is ignored, so setting null leaves the shown date as it
        /// was. A DevExpress DateEdit shows an empty box for null.
        /// </summary>
        public object EditValue { get { return Value; } set { if (value is DateTime) Value = (DateTime)value; } }
        public DateTime DateTime { get { return Value; } set { Value = value; } }
    }

    public class CheckEdit : CheckBox
    {
        public CheckEdit()
        {
            Properties = new RepositoryItemCheckEdit { OwnerEdit = this };
        }

        public RepositoryItemCheckEdit Properties { get; private set; }
        public object MenuManager { get; set; }
        public object EditValue { get { return Checked; } set { Checked = value is bool && (bool)value; } }
    }

    public class NavigatorButton
    {
        internal Button Button = new Button { Width = 26, Dock = DockStyle.Left, FlatStyle = FlatStyle.Flat };

        public bool Visible { get { return Button.Visible; } set { Button.Visible = value; } }
    }

    public class NavigatorButtons
    {
        public NavigatorButton First { get; } = new NavigatorButton();
        public NavigatorButton Prev { get; } = new NavigatorButton();
        public NavigatorButton Next { get; } = new NavigatorButton();
        public NavigatorButton Last { get; } = new NavigatorButton();
        public NavigatorButton Append { get; } = new NavigatorButton();
        public NavigatorButton Remove { get; } = new NavigatorButton();
        public NavigatorButton EndEdit { get; } = new NavigatorButton();
        public NavigatorButton CancelEdit { get; } = new NavigatorButton();
    }

    /// <summary>Buttons that move its BindingSource, and the position as TextStringFormat says ({0} position, {1} count).</summary>
    public class DataNavigator : Panel
    {
        readonly Label text = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
        BindingSource source;

        public DataNavigator()
        {
            Buttons = new NavigatorButtons();
            Controls.Add(text);
            Add(Buttons.CancelEdit, "x", s => s.CancelEdit());
            Add(Buttons.EndEdit, "ok", s => s.EndEdit());
            Add(Buttons.Remove, "-", s => s.RemoveCurrent());
            Add(Buttons.Append, "+", s => s.AddNew());
            Add(Buttons.Last, ">|", s => s.MoveLast());
            Add(Buttons.Next, ">", s => s.MoveNext());
            Add(Buttons.Prev, "<", s => s.MovePrevious());
            Add(Buttons.First, "|<", s => s.MoveFirst());
        }

        void Add(NavigatorButton button, string caption, Action<BindingSource> action)
        {
            button.Button.Text = caption;
            button.Button.Click += (s, e) => { if (source != null) action(source); };
            Controls.Add(button.Button);
        }

        public NavigatorButtons Buttons { get; private set; }
        /// <summary>
        /// This stub only stores TextLocation and always fills the middle with the position text.
        /// DevExpress places the text where this property says.
        /// </summary>
        public NavigatorButtonsTextLocation TextLocation { get; set; }
        public string TextStringFormat { get; set; } = "{0} of {1}";

        public object DataSource
        {
            get { return source; }
            set
            {
                if (source != null) source.PositionChanged -= ShowPosition;
                source = value as BindingSource;
                if (source != null) { source.PositionChanged += ShowPosition; source.ListChanged += ShowPosition; }
                ShowPosition(this, EventArgs.Empty);
            }
        }

        void ShowPosition(object sender, EventArgs e)
        {
            text.Text = source == null ? "" : string.Format(TextStringFormat, source.Position + 1, source.Count);
        }
    }
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, Numeric, DateTime, RegEx, Simple }

    public class MaskProperties
    {
        public MaskType MaskType { get; set; }
        public string EditMask { get; set; } = "";
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Ellipsis, Combo, Search, Clear, Plus, Minus, Undo, Redo, Glyph, OK, Close, Delete }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

    public class EditorButtonImageOptions
    {
        public Image Image { get; set; }
    }

    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis)
        {
        }

        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
            Caption = "";
            Visible = true;
            Enabled = true;
        }

        /// <summary>
        /// Only kind, caption, enabled, visible and the image are kept. Width, isLeft, shortcut,
        /// the appearances, tooltip and tag are dropped, though DevExpress applies them to the
        /// button.
        /// </summary>
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, EditorButtonImageOptions imageOptions, KeyShortcut shortcut, SerializableAppearanceObject appearance, SerializableAppearanceObject appearanceHovered, SerializableAppearanceObject appearancePressed, SerializableAppearanceObject appearanceDisabled, string toolTip, object tag, object superTip, ToolTipAnchor toolTipAnchor)
        {
            Kind = kind;
            Caption = caption;
            Enabled = enabled;
            Visible = visible;
            Image = imageOptions == null ? null : imageOptions.Image;
        }

        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; }
        public bool Enabled { get; set; }
        public bool Visible { get; set; }
        public Image Image { get; set; }

        /// <summary>The symbol a button of this kind shows.</summary>
        public string Symbol
        {
            get
            {
                switch (Kind)
                {
                    case ButtonPredefines.Combo: return "v";
                    case ButtonPredefines.Search: return "...";
                    case ButtonPredefines.Clear: return "x";
                    case ButtonPredefines.Plus: return "+";
                    case ButtonPredefines.Minus: return "-";
                    case ButtonPredefines.Undo: return "<-";
                    case ButtonPredefines.Redo: return "->";
                    default: return Caption == "" ? "..." : Caption;
                }
            }
        }

        /// <summary>Puts one small Windows Forms button per visible editor button inside a text box.</summary>
        public static void AddButtons(TextBox box, IEnumerable<EditorButton> buttons, Action<EditorButton> click)
        {
            foreach (EditorButton b in buttons.Where(b => b.Visible).Reverse())
            {
                EditorButton pressed = b;
                // On the side where the text does not start, so that it does not cover it. The box is
                // about 16 px high: the caption is drawn only where the button's padding leaves it room.
                var button = new Button { Text = b.Symbol, Image = b.Image, Dock = box.RightToLeft == RightToLeft.Yes ? DockStyle.Left : DockStyle.Right, Width = 24, Padding = new Padding(0, -3, 0, -3), Cursor = Cursors.Default, TabStop = false, Enabled = b.Enabled, Tag = b };
                button.Click += (s, e) => click(pressed);
                box.Controls.Add(button);
            }
        }
    }

    public class EditorButtonCollection : List<EditorButton>
    {
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button)
        {
            Button = button;
        }

        public EditorButton Button { get; private set; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class BaseContainerValidateEditorEventArgs : EventArgs
    {
        public BaseContainerValidateEditorEventArgs(object value)
        {
            Value = value;
            Valid = true;
            ErrorText = "";
        }

        public object Value { get; set; }
        public bool Valid { get; set; }
        public string ErrorText { get; set; }
    }

    public delegate void BaseContainerValidateEditorEventHandler(object sender, BaseContainerValidateEditorEventArgs e);

    public class InvalidValueExceptionEventArgs : EventArgs
    {
        public InvalidValueExceptionEventArgs(string errorText, object value)
        {
            ErrorText = errorText;
            Value = value;
        }

        public string ErrorText { get; set; }
        public object Value { get; private set; }
    }

    public delegate void InvalidValueExceptionEventHandler(object sender, InvalidValueExceptionEventArgs e);
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public bool AutoHeight { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        bool readOnly;
        internal Control OwnerEdit;

        /// <summary>
        /// This stub only stores the mask and checks no input against it. DevExpress editors
        /// enforce MaskType and EditMask while the user types.
        /// </summary>
        public MaskProperties Mask { get; } = new MaskProperties();

        public bool ReadOnly
        {
            get { return readOnly; }
            set { readOnly = value; var box = OwnerEdit as TextBoxBase; if (box != null) box.ReadOnly = value; }
        }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        /// <summary>
        /// In this stub only ComboBoxEdit reads this, so a ButtonEdit still takes typing under
        /// DisableTextEditor. A DevExpress ButtonEdit blocks typing in that case.
        /// </summary>
        public TextEditStyles TextEditStyle { get; set; }
        public event ButtonPressedEventHandler ButtonClick;
        public event KeyEventHandler KeyDown;

        public void RaiseButtonClick(object sender, EditorButton button)
        {
            if (ButtonClick != null) ButtonClick(sender, new ButtonPressedEventArgs(button));
        }

        public void RaiseKeyDown(object sender, KeyEventArgs e)
        {
            if (KeyDown != null) KeyDown(sender, e);
        }
    }

    /// <summary>The items of a ComboBoxEdit, kept in the combo box itself.</summary>
    public class ComboBoxItemCollection
    {
        readonly ComboBox owner;

        public ComboBoxItemCollection(ComboBox owner)
        {
            this.owner = owner;
        }

        public int Count { get { return owner.Items.Count; } }
        public object this[int index] { get { return owner.Items[index]; } }
        public void Add(object item) { owner.Items.Add(item); }
        public void AddRange(ICollection items) { owner.Items.AddRange(items.Cast<object>().ToArray()); }
        public void Clear() { owner.Items.Clear(); }
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        public RepositoryItemComboBox(ComboBox owner)
        {
            Items = new ComboBoxItemCollection(owner);
        }

        public ComboBoxItemCollection Items { get; private set; }
    }

    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemButtonEdit CalendarTimeProperties { get; } = new RepositoryItemButtonEdit();
        public FormatInfo EditFormat { get; } = new FormatInfo();
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        internal CheckBox OwnerEdit;
        string caption = "";

        public string Caption
        {
            get { return caption; }
            set { caption = value; if (OwnerEdit != null) OwnerEdit.Text = value; }
        }

        /// <summary>
        /// Raised only through RaiseCheckedChanged: checking the owning CheckEdit does not raise it
        /// in this stub. In DevExpress this event fires when the check state changes.
        /// </summary>
        public event EventHandler CheckedChanged;

        public void RaiseCheckedChanged(object sender)
        {
            if (CheckedChanged != null) CheckedChanged(sender, EventArgs.Empty);
        }
    }
}
