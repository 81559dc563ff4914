// Stand-in for DevExpress.XtraEditors CheckEdit, RadioGroup, PictureEdit, buttons, labels, panels,
// splitters and XtraMessageBox (DevExpress WinForms), each built on its WinForms counterpart.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }
    public enum SplitFixedPanel { None, Panel1, Panel2 }

    /// <summary>A check box; EditValue is a bool.</summary>
    public class CheckEdit : BaseEdit
    {
        readonly CheckBox m_box = new CheckBox { Dock = DockStyle.Fill, AutoCheck = true };
        bool m_pokazuje;

        public CheckEdit()
        {
            Controls.Add(m_box);
            EditValue = false;
            m_box.CheckedChanged += (s, e) => { if (!m_pokazuje) EditValue = m_box.Checked; };
            m_box.KeyDown += (s, e) => PrzekazKlawisz(e);
            m_box.KeyPress += (s, e) => PrzekazZnak(e);
            m_box.Click += (s, e) => PrzekazKlik(e);
        }

        public override string EditorTypeName { get { return "CheckEdit"; } }
        public new RepositoryItemCheckEdit Properties { get { return (RepositoryItemCheckEdit)base.Properties; } }
        public event EventHandler CheckedChanged;

        [Bindable(true)]
        public bool Checked
        {
            get { return EditValue is bool && (bool)EditValue; }
            set { EditValue = value; }
        }
        public CheckState CheckState { get { return m_box.CheckState; } set { EditValue = value == CheckState.Indeterminate ? null : (object)(value == CheckState.Checked); } }

        public override string Text { get { return Properties.Caption; } set { Properties.Caption = value; } }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            CheckedChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void PokazWartosc()
        {
            m_pokazuje = true;
            try
            {
                m_box.CheckState = EditValue is bool ? ((bool)EditValue ? CheckState.Checked : CheckState.Unchecked) : CheckState.Indeterminate;
                var p = Properties;
                if (p.CheckStyle == CheckStyles.UserDefined && (p.PictureChecked != null || p.PictureUnchecked != null))
                {
                    m_box.Appearance = Appearance.Button;
                    m_box.Image = Checked ? p.PictureChecked : p.PictureUnchecked;
                    m_box.ImageAlign = ContentAlignment.MiddleLeft;
                    m_box.TextImageRelation = TextImageRelation.ImageBeforeText;
                }
            }
            finally { m_pokazuje = false; }
        }

        protected internal override void OnPropertiesChanged()
        {
            m_box.Text = Properties.Caption;
            m_box.Enabled = !Properties.ReadOnly;
            Properties.Appearance.Zastosuj(m_box);
            PokazWartosc();
        }

        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); m_box.Focus(); }
    }

    /// <summary>Radio buttons for Properties.Items; EditValue is the value of the checked item.</summary>
    public class RadioGroup : BaseEdit
    {
        readonly FlowLayoutPanel m_panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
        bool m_pokazuje;

        public RadioGroup() { Controls.Add(m_panel); Size = new Size(100, 96); }
        public override string EditorTypeName { get { return "RadioGroup"; } }
        public new RepositoryItemRadioGroup Properties { get { return (RepositoryItemRadioGroup)base.Properties; } }
        public event EventHandler SelectedIndexChanged;

        [Bindable(true)]
        public int SelectedIndex
        {
            get { return Properties.Items.GetItemIndexByValue(EditValue); }
            set { EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value].Value : null; }
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
        }

        protected internal override void OnPropertiesChanged()
        {
            m_panel.Controls.Clear();
            foreach (RadioGroupItem item in Properties.Items)
            {
                var rb = new RadioButton { Text = item.Description, AutoSize = true, Tag = item, Enabled = !Properties.ReadOnly };
                RadioGroupItem it = item;
                rb.CheckedChanged += (s, e) => { if (!m_pokazuje && rb.Checked) EditValue = it.Value; };
                m_panel.Controls.Add(rb);
            }
            Properties.Appearance.Zastosuj(m_panel);
            PokazWartosc();
        }

        protected override void PokazWartosc()
        {
            m_pokazuje = true;
            try { foreach (RadioButton rb in m_panel.Controls) rb.Checked = Equals(((RadioGroupItem)rb.Tag).Value, EditValue); }
            finally { m_pokazuje = false; }
        }
    }

    /// <summary>A picture; EditValue is an Image or its bytes.</summary>
    public class PictureEdit : BaseEdit
    {
        readonly PictureBox m_box = new PictureBox { Dock = DockStyle.Fill };
        public PictureEdit() { Controls.Add(m_box); m_box.Click += (s, e) => PrzekazKlik(e); }
        public override string EditorTypeName { get { return "PictureEdit"; } }
        public new RepositoryItemPictureEdit Properties { get { return (RepositoryItemPictureEdit)base.Properties; } }
        public Image Image { get { return m_box.Image; } set { EditValue = value; } }

        protected override void PokazWartosc()
        {
            var v = EditValue;
            if (v is byte[]) using (var ms = new System.IO.MemoryStream((byte[])v)) v = Image.FromStream(ms);
            m_box.Image = v as Image;
        }

        protected internal override void OnPropertiesChanged() { m_box.SizeMode = Properties.SizeMode; PokazWartosc(); }
    }

    public class SimpleButton : Button, IButtonControl
    {
        UserLookAndFeel m_lnf;
        ImageLocation m_loc;
        public SimpleButton()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => ZastosujWyglad();
            UseVisualStyleBackColor = true;
        }
        public AppearanceObject Appearance { get; private set; }
        /// <summary>
        /// Created on first use but never applied to the button, so its skin settings change
        /// nothing here, unlike DevExpress, where the button paints by its look and feel.
        /// </summary>
        public UserLookAndFeel LookAndFeel { get { return m_lnf ?? (m_lnf = new UserLookAndFeel()); } }
        /// <summary>
        /// Stored only: nothing here reads it, so the border stays that of the WinForms button,
        /// while DevExpress draws the border style given.
        /// </summary>
        public BorderStyles BorderStyle { get; set; }
        public bool AllowFocus { get { return GetStyle(ControlStyles.Selectable); } set { SetStyle(ControlStyles.Selectable, value); TabStop = value; } }
        /// <summary>Clicks also a button that takes no focus (Button.PerformClick needs CanSelect).</summary>
        public new void PerformClick() { if (Enabled && Visible) OnClick(EventArgs.Empty); }

        public new virtual Image Image { get { return base.Image; } set { base.Image = value; } }

        public ImageLocation ImageLocation
        {
            get { return m_loc; }
            set
            {
                m_loc = value;
                switch (value)
                {
                    case ImageLocation.TopCenter: ImageAlign = ContentAlignment.TopCenter; TextImageRelation = TextImageRelation.ImageAboveText; break;
                    case ImageLocation.MiddleLeft: ImageAlign = ContentAlignment.MiddleLeft; TextImageRelation = TextImageRelation.ImageBeforeText; break;
                    case ImageLocation.MiddleCenter: ImageAlign = ContentAlignment.MiddleCenter; TextImageRelation = TextImageRelation.Overlay; break;
                    default: ImageAlign = ContentAlignment.MiddleCenter; break;
                }
            }
        }

        void ZastosujWyglad()
        {
            Appearance.Zastosuj(this);
            if (Appearance.Options.UseBackColor) UseVisualStyleBackColor = false;
            if (Appearance.Options.UseTextOptions) TextAlign = Appearance.TextOptions.ContentAlignment;
            if (!Appearance.BorderColor.IsEmpty) { FlatStyle = FlatStyle.Flat; FlatAppearance.BorderColor = Appearance.BorderColor; }
        }
    }

    /// <summary>A button that shows DropDownControl (a context menu) under itself.</summary>
    public class DropDownButton : SimpleButton
    {
        public ContextMenuStrip DropDownControl { get; set; }
        /// <summary>
        /// Every click raises Click and then opens the menu under the button; DevExpress's
        /// DropDownButton opens its drop-down from the arrow part and, unless ActAsDropDown is set,
        /// leaves a click on the rest of the button to Click alone.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (DropDownControl != null) DropDownControl.Show(this, new Point(0, Height));
        }
    }

    public class LabelControl : Label
    {
        LabelAutoSizeMode m_mode = LabelAutoSizeMode.Default;
        public LabelControl()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => ZastosujWyglad();
            AutoSize = true;
        }
        public AppearanceObject Appearance { get; private set; }
        public LabelAutoSizeMode AutoSizeMode
        {
            get { return m_mode; }
            set { m_mode = value; AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal; Dopasuj(); }
        }
        void ZastosujWyglad()
        {
            Appearance.Zastosuj(this);
            if (Appearance.Options.UseTextOptions) TextAlign = Appearance.TextOptions.ContentAlignment;
            Dopasuj();
        }
        /// <summary>Vertical: the width stays, the height grows to the wrapped text.</summary>
        void Dopasuj()
        {
            if (m_mode == LabelAutoSizeMode.Vertical && Width > 0)
                Height = GetPreferredSize(new Size(Width, 0)).Height;
        }
        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); Dopasuj(); }
        protected override void OnResize(EventArgs e) { base.OnResize(e); Dopasuj(); }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        UserLookAndFeel m_lnf;
        public PanelControl()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => Appearance.Zastosuj(this);
            base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        }
        public AppearanceObject Appearance { get; private set; }
        public UserLookAndFeel LookAndFeel { get { return m_lnf ?? (m_lnf = new UserLookAndFeel()); } }
        public new BorderStyles BorderStyle
        {
            get { return base.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyles.NoBorder : BorderStyles.Default; }
            set { base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        UserLookAndFeel m_lnf;
        public GroupControl()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => Appearance.Zastosuj(this);
        }
        public AppearanceObject Appearance { get; private set; }
        public UserLookAndFeel LookAndFeel { get { return m_lnf ?? (m_lnf = new UserLookAndFeel()); } }
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A SplitContainer; SplitterPosition is the size of the fixed panel (of Panel1 when none is fixed).</summary>
    public class SplitContainerControl : SplitContainer
    {
        int m_pos = -1;
        SplitFixedPanel m_fixed = SplitFixedPanel.Panel1;
        public SplitContainerControl()
        {
            Orientation = Orientation.Vertical; base.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            SplitterMoved += (s, e) => { if (IsHandleCreated) m_pos = SplitterPosition; };
        }

        public bool Horizontal
        {
            get { return Orientation == Orientation.Vertical; }
            set { Orientation = value ? Orientation.Vertical : Orientation.Horizontal; Ustaw(); }
        }
        public new SplitFixedPanel FixedPanel
        {
            get { return m_fixed; }
            set { m_fixed = value; base.FixedPanel = (System.Windows.Forms.FixedPanel)(int)value; Ustaw(); }
        }
        public int SplitterPosition
        {
            get { return m_fixed == SplitFixedPanel.Panel2 ? Dlugosc - SplitterDistance - SplitterWidth : SplitterDistance; }
            set { m_pos = value; Ustaw(); }
        }
        int Dlugosc { get { return Orientation == Orientation.Vertical ? Width : Height; } }
        void Ustaw()
        {
            if (m_pos < 0) return;
            int d = m_fixed == SplitFixedPanel.Panel2 ? Dlugosc - m_pos - SplitterWidth : m_pos;
            if (d > Panel1MinSize && d < Dlugosc - Panel2MinSize - SplitterWidth) SplitterDistance = d;
        }
        protected override void OnSizeChanged(EventArgs e) { base.OnSizeChanged(e); if (!IsHandleCreated) Ustaw(); }
        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); Ustaw(); }
    }

    public class SplitterControl : Splitter
    {
        public SplitterControl() { }
    }

    public static class XtraMessageBox
    {
        /// <summary>
        /// Every overload hands its arguments to the WinForms MessageBox, so the system dialog
        /// appears, unlike DevExpress, whose XtraMessageBox shows its own skinned form.
        /// </summary>
        public static DialogResult Show(string text) { return MessageBox.Show(text); }
        public static DialogResult Show(string text, string caption) { return MessageBox.Show(text, caption); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons) { return MessageBox.Show(text, caption, buttons); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return MessageBox.Show(text, caption, buttons, icon); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton def) { return MessageBox.Show(text, caption, buttons, icon, def); }
        public static DialogResult Show(IWin32Window owner, string text) { return MessageBox.Show(owner, text); }
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return MessageBox.Show(owner, text, caption, buttons, icon); }
    }
}
