// Stand-in for DevExpress.XtraEditors BaseControl, BaseEdit, TextEdit and ButtonEdit (DevExpress
// WinForms): the value editors, built on a WinForms TextBox with buttons beside it.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public enum ImageLocation { Default, TopCenter, TopLeft, TopRight, MiddleCenter, MiddleLeft, MiddleRight, BottomCenter, BottomLeft, BottomRight }
    public enum PopupFilterMode { Default, StartsWith, Contains }

    public class BaseControl : Control
    {
        UserLookAndFeel m_lnf;
        public UserLookAndFeel LookAndFeel { get { return m_lnf ?? (m_lnf = new UserLookAndFeel()); } }
        protected virtual BaseControlPainter Painter { get { return null; } }
    }

    /// <summary>An editor of one value (EditValue); its settings are Properties, made by EditorTypeName.</summary>
    public partial class BaseEdit : BaseControl
    {
        RepositoryItem m_props;
        object m_value;
        bool m_loaded, m_inChange;

        public BaseEdit()
        {
            SetStyle(ControlStyles.Selectable | ControlStyles.ContainerControl, true);
            Size = new Size(100, 20);
        }

        public virtual string EditorTypeName { get { return "BaseEdit"; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RepositoryItem Properties
        {
            get
            {
                if (m_props == null)
                {
                    m_props = EditorRegistrationInfo.Default.CreateRepositoryItem(EditorTypeName);
                    m_props.OwnerEdit = this;
                }
                return m_props;
            }
        }

        /// <summary>Gives the editor settings made elsewhere (an in-place editor of a grid column).</summary>
        internal void UstawProperties(RepositoryItem item)
        {
            m_props = item;
            item.OwnerEdit = this;
            OnPropertiesChanged();
        }

        public bool EnterMoveNextControl { get; set; }
        public bool IsLoading { get { return !m_loaded; } }

        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;

        [Bindable(true), DefaultValue(null)]
        public virtual object EditValue
        {
            get { return m_value; }
            set
            {
                if (m_inChange || Equals(m_value, value)) return;
                var e = new ChangingEventArgs(m_value, value);
                OnEditValueChanging(e);
                if (e.Cancel) { PokazWartosc(); return; }
                m_inChange = true;
                try
                {
                    m_value = e.NewValue;
                    PokazWartosc();
                }
                finally { m_inChange = false; }
                OnEditValueChanged();
            }
        }

        protected virtual void OnEditValueChanging(ChangingEventArgs e)
        {
            Properties.RaiseEditValueChanging(this, e);
            EditValueChanging?.Invoke(this, e);
        }

        protected virtual void OnEditValueChanged()
        {
            Properties.RaiseEditValueChanged(this, EventArgs.Empty);
            EditValueChanged?.Invoke(this, EventArgs.Empty);
            base.OnTextChanged(EventArgs.Empty);
        }

        /// <summary>The value as text, as DisplayFormat writes it.</summary>
        public virtual string TekstWartosci(object v)
        {
            return Properties.DisplayFormat.GetDisplayText(v);
        }

        public override string Text
        {
            get { return TekstWartosci(EditValue); }
            set { EditValue = value; }
        }

        /// <summary>Shows the current value in the inner control.</summary>
        protected virtual void PokazWartosc() { }

        protected internal virtual void OnPropertiesChanged()
        {
            Properties.Appearance.Zastosuj(this);
            PokazWartosc();
        }

        protected virtual void OnLoaded() { }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            Properties.RaiseClick(this, e);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (!m_loaded)
            {
                m_loaded = true;
                OnPropertiesChanged();
                OnLoaded();
            }
        }

        public virtual bool DoValidate()
        {
            var e = new CancelEventArgs();
            OnValidating(e);
            if (e.Cancel) return false;
            OnValidated(EventArgs.Empty);
            return true;
        }

        /// <summary>Key events of the inner control reach the editor; Enter may move on.</summary>
        internal void PrzekazKlawisz(KeyEventArgs e)
        {
            OnKeyDown(e);
            if (!e.Handled && e.KeyCode == Keys.Enter && EnterMoveNextControl && Parent != null)
            {
                e.Handled = e.SuppressKeyPress = true;
                Parent.SelectNextControl(this, true, true, true, true);
            }
        }
        internal void PrzekazZnak(KeyPressEventArgs e) { OnKeyPress(e); }
        internal void PrzekazPuszczenie(KeyEventArgs e) { OnKeyUp(e); }
        internal void PrzekazKlik(EventArgs e) { OnClick(e); }
        internal void PrzekazMysz(MouseEventArgs e) { OnMouseDown(e); }
    }

    /// <summary>The TextBox inside a TextEdit.</summary>
    public class TextBoxMaskBox : TextBox
    {
        readonly BaseEdit m_edit;
        public TextBoxMaskBox(BaseEdit edit) { m_edit = edit; BorderStyle = System.Windows.Forms.BorderStyle.None; }
        public string EditText { get { return Text; } set { Text = value; } }
        public string MaskBoxText { get { return Text; } set { Text = value; } }
        public MaskType TypMaski { get; set; }
        protected override void OnKeyDown(KeyEventArgs e) { m_edit.PrzekazKlawisz(e); if (!e.Handled) base.OnKeyDown(e); }
        protected override void OnKeyUp(KeyEventArgs e) { m_edit.PrzekazPuszczenie(e); if (!e.Handled) base.OnKeyUp(e); }
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            m_edit.PrzekazZnak(e);
            if (!e.Handled && TypMaski == MaskType.Numeric && !char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar)
                && e.KeyChar != '-' && e.KeyChar.ToString() != CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator)
                e.Handled = true;
            if (!e.Handled) base.OnKeyPress(e);
        }
        protected override void OnClick(EventArgs e) { base.OnClick(e); m_edit.PrzekazKlik(e); }
        protected override void OnMouseDown(MouseEventArgs e) { base.OnMouseDown(e); m_edit.PrzekazMysz(e); }
        protected override bool IsInputKey(Keys keyData)
        {
            return (keyData & Keys.KeyCode) == Keys.Enter && m_edit.EnterMoveNextControl || base.IsInputKey(keyData);
        }
    }

    /// <summary>A text editor: the value is what is typed into its TextBox.</summary>
    public class TextEdit : BaseEdit
    {
        readonly TextBoxMaskBox m_box;
        bool m_pokazuje;

        public TextEdit()
        {
            m_box = new TextBoxMaskBox(this) { Dock = DockStyle.Fill };
            m_box.TextChanged += (s, e) => { if (!m_pokazuje) PrzyjmijTekst(m_box.Text); };
            Controls.Add(m_box);
            Padding = new Padding(3, 3, 1, 1);
            BackColor = SystemColors.Window;
        }

        public override string EditorTypeName { get { return "TextEdit"; } }
        public new RepositoryItemTextEdit Properties { get { return (RepositoryItemTextEdit)base.Properties; } }
        public TextBoxMaskBox MaskBox { get { return m_box; } }
        public Control InnerControl { get { return m_box; } }

        /// <summary>Text typed in the box becomes the value.</summary>
        protected virtual void PrzyjmijTekst(string tekst) { EditValue = tekst; }

        public override string Text
        {
            get { return EditValue == null || EditValue is DBNull ? "" : m_box.Text; }
            set { PrzyjmijTekst(value); PokazWartosc(); }
        }

        public override string TekstWartosci(object v)
        {
            var p = Properties;
            if (v is string) return (string)v;
            if ((v == null || v is DBNull)) return p.NullText == "" || m_box.Focused ? "" : p.NullText;
            if (p.Mask.UseMaskAsDisplayFormat && p.Mask.EditMask != "" && v is IFormattable)
                return ((IFormattable)v).ToString(p.Mask.EditMask, null);
            return base.TekstWartosci(v);
        }

        protected override void PokazWartosc()
        {
            string t = TekstWartosci(EditValue);
            if (m_box.Text == t) return;
            m_pokazuje = true;
            try { m_box.Text = t; m_box.SelectionStart = t.Length; } finally { m_pokazuje = false; }
        }

        protected internal override void OnPropertiesChanged()
        {
            var p = Properties;
            m_box.ReadOnly = p.ReadOnly || (p is RepositoryItemButtonEdit && ((RepositoryItemButtonEdit)p).TextEditStyle != TextEditStyles.Standard);
            m_box.Visible = !(p is RepositoryItemButtonEdit && ((RepositoryItemButtonEdit)p).TextEditStyle == TextEditStyles.HideTextEditor);
            m_box.PasswordChar = p.PasswordChar;
            m_box.MaxLength = p.MaxLength > 0 ? p.MaxLength : 32767;
            m_box.TypMaski = p.Mask.MaskType;
            m_box.TextAlign = p.Appearance.Options.UseTextOptions && p.Appearance.TextOptions.HAlignment == Utils.HorzAlignment.Far ? HorizontalAlignment.Right
                : p.Appearance.Options.UseTextOptions && p.Appearance.TextOptions.HAlignment == Utils.HorzAlignment.Center ? HorizontalAlignment.Center : HorizontalAlignment.Left;
            p.Appearance.Zastosuj(m_box);
            if (p.Appearance.Options.UseFont && p.Appearance.Font != null && p.AutoHeight)
                Height = m_box.PreferredHeight + Padding.Vertical;
            PokazWartosc();
        }

        protected override void OnBackColorChanged(EventArgs e) { base.OnBackColorChanged(e); m_box.BackColor = BackColor; }
        protected override void OnForeColorChanged(EventArgs e) { base.OnForeColorChanged(e); m_box.ForeColor = ForeColor; }
        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); if (m_box.Visible) m_box.Focus(); }
        protected override void OnLeave(EventArgs e) { base.OnLeave(e); PokazWartosc(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }

        public void SelectAll() { m_box.SelectAll(); }
        public int SelectionStart { get { return m_box.SelectionStart; } set { m_box.SelectionStart = value; } }
        public int SelectionLength { get { return m_box.SelectionLength; } set { m_box.SelectionLength = value; } }
    }

    /// <summary>A text editor with the buttons of Properties.Buttons beside its box.</summary>
    public class ButtonEdit : TextEdit
    {
        readonly System.Collections.Generic.List<Button> m_buttons = new System.Collections.Generic.List<Button>();

        public override string EditorTypeName { get { return "ButtonEdit"; } }
        public new RepositoryItemButtonEdit Properties { get { return (RepositoryItemButtonEdit)base.Properties; } }

        public event ButtonPressedEventHandler ButtonClick;
        public event ButtonPressedEventHandler ButtonPressed;

        protected internal override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            foreach (var old in m_buttons) { Controls.Remove(old); old.Dispose(); }
            m_buttons.Clear();
            foreach (EditorButton b in Properties.Buttons)
            {
                if (!b.Visible) continue;
                var btn = new Button { Text = b.Image != null ? "" : Napis(b), Image = b.Image, Enabled = b.Enabled, Dock = DockStyle.Right, Width = b.Width > 0 ? b.Width : 18, Margin = Padding.Empty, TabStop = false, FlatStyle = FlatStyle.Flat, Tag = b, Font = new Font(FontFamily.GenericSansSerif, 7f) };
                btn.FlatAppearance.BorderSize = 0;
                EditorButton eb = b;
                btn.MouseDown += (s, e) => { if (e.Button == MouseButtons.Left && Enabled) OnButtonPressed(eb); };
                btn.Click += (s, e) => { if (Enabled) OnClickButton(new EditorButtonObjectInfoArgs(eb)); };
                m_buttons.Add(btn);
                Controls.Add(btn);
            }
        }

        protected virtual string Napis(EditorButton b)
        {
            switch (b.Kind)
            {
                case ButtonPredefines.Combo: case ButtonPredefines.DropDown: case ButtonPredefines.Down: case ButtonPredefines.SpinDown: return "\u25BC";
                case ButtonPredefines.Up: case ButtonPredefines.SpinUp: return "\u25B2";
                case ButtonPredefines.Ellipsis: return "...";
                case ButtonPredefines.Plus: return "+";
                case ButtonPredefines.Minus: return "-";
                case ButtonPredefines.Delete: case ButtonPredefines.Close: case ButtonPredefines.Clear: return "x";
                case ButtonPredefines.Right: case ButtonPredefines.SpinRight: return ">";
                case ButtonPredefines.Left: case ButtonPredefines.SpinLeft: return "<";
                case ButtonPredefines.OK: return "OK";
                default: return b.Caption;
            }
        }

        /// <summary>The button under the mouse (or keyboard) is pressed.</summary>
        public void PerformClick(EditorButton b)
        {
            OnButtonPressed(b);
            OnClickButton(new EditorButtonObjectInfoArgs(b));
        }

        protected virtual void OnButtonPressed(EditorButton b)
        {
            var e = new ButtonPressedEventArgs(b);
            Properties.RaiseButtonPressed(this, e);
            ButtonPressed?.Invoke(this, e);
        }

        protected virtual void OnClickButton(EditorButtonObjectInfoArgs buttonInfo)
        {
            var e = new ButtonPressedEventArgs(buttonInfo.Button);
            Properties.RaiseButtonClick(this, e);
            ButtonClick?.Invoke(this, e);
        }
    }
}
