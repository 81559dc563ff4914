// Stand-in for DevExpress.XtraEditors popup editors (DevExpress WinForms): PopupBaseEdit,
// ComboBoxEdit, LookUpEdit, DateEdit, ColorEdit, MemoExEdit and SpinEdit. The popup is a
// ToolStripDropDown holding the WinForms control that does the choosing.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class PopupBaseEdit : ButtonEdit
    {
        ToolStripDropDown m_popup;
        Control m_lista;

        public override string EditorTypeName { get { return "PopupBaseEdit"; } }
        public new RepositoryItemPopupBase Properties { get { return (RepositoryItemPopupBase)base.Properties; } }
        public event CancelEventHandler QueryPopUp;
        public event EventHandler Popup, Closed;

        public bool IsPopupOpen { get { return m_popup != null && m_popup.Visible; } }
        protected virtual bool CanShowPopup { get { return Enabled && !Properties.ReadOnly; } }

        public void ShowPopup()
        {
            if (!CanShowPopup || IsPopupOpen) return;
            var e = new CancelEventArgs();
            Properties.RaiseQueryPopUp(this, e);
            QueryPopUp?.Invoke(this, e);
            if (!e.Cancel) DoShowPopup();
        }

        /// <summary>Opens the drop-down with the control of CreatePopupControl under the editor.</summary>
        protected virtual void DoShowPopup()
        {
            if (m_popup != null) m_popup.Dispose();
            Control c = CreatePopupControl();
            if (c == null) return;
            Size min = Properties.PopupFormMinSize, size = Properties.PopupFormSize;
            c.Size = new Size(Math.Max(Math.Max(Width, size.Width), min.Width), Math.Max(Math.Max(c.Height, size.Height), min.Height));
            Properties.AppearanceDropDown.Zastosuj(c);
            var host = new ToolStripControlHost(c) { AutoSize = false, Size = c.Size, Margin = Padding.Empty, Padding = Padding.Empty };
            m_popup = new ToolStripDropDown { Padding = Padding.Empty, AutoSize = true };
            m_popup.Items.Add(host);
            m_popup.Closed += (s, e) => { Closed?.Invoke(this, EventArgs.Empty); };
            m_popup.Show(this, new Point(0, Height));
            m_lista = c;
            if (!(c is ListBox || c is XtraGrid.GridControl)) c.Focus();
            else typeof(ToolStrip).GetProperty("KeyboardActive", BindingFlags.Instance | BindingFlags.NonPublic)?.SetValue(m_popup, false); // a list leaves the typing in the editor; Mono's drop-down takes every key while KeyboardActive
            Popup?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>The control that does the choosing, or null for no popup.</summary>
        protected virtual Control CreatePopupControl() { return null; }

        public void ClosePopup() { if (m_popup != null) m_popup.Close(); }

        /// <summary>The drop-down goes with the editor (Mono's finalizer of an undisposed one fails at exit).</summary>
        protected override void Dispose(bool disposing) { if (disposing && m_popup != null) m_popup.Dispose(); base.Dispose(disposing); }

        /// <summary>Closes the popup and takes the value chosen in it.</summary>
        protected void Wybierz(object value) { bool f = m_lista != null && m_lista.ContainsFocus; ClosePopup(); EditValue = value; MaskBox.SelectAll(); if (f) Focus(); }

        protected override void OnClickButton(EditorButtonObjectInfoArgs buttonInfo)
        {
            base.OnClickButton(buttonInfo);
            var k = buttonInfo.Button.Kind;
            if (k == ButtonPredefines.Combo || k == ButtonPredefines.DropDown) ShowPopup();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (!e.Handled && IsPopupOpen && KlawiszListy(e.KeyCode)) e.Handled = e.SuppressKeyPress = true;
            if (!e.Handled && (e.KeyCode == Properties.CloseUpKey.Key || e.Alt && e.KeyCode == Keys.Down))
            {
                e.Handled = true;
                ShowPopup();
            }
        }

        /// <summary>Up, Down, Enter and Escape typed in the editor work its open list; true when used.</summary>
        protected virtual bool KlawiszListy(Keys k)
        {
            var lb = m_lista as ListBox;
            if (k == Keys.Escape) ClosePopup();
            else if (lb == null || lb.Items.Count == 0) return false;
            else if (k == Keys.Up || k == Keys.Down) lb.SelectedIndex = Math.Max(0, Math.Min(lb.Items.Count - 1, lb.SelectedIndex + (k == Keys.Up ? -1 : 1)));
            else if (k == Keys.Enter && lb.SelectedIndex >= 0) ((Action)lb.Tag)();
            else return false;
            return true;
        }

        /// <summary>The drop-down closes when the focus leaves the editor (Mono's closes on a click away only while it takes the keys).</summary>
        protected override void OnLeave(EventArgs e) { if (m_lista == null || !m_lista.ContainsFocus) ClosePopup(); base.OnLeave(e); }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (Properties.TextEditStyle != TextEditStyles.Standard) ShowPopup();
        }

        /// <summary>A list box popup; a click or Enter chooses the item.</summary>
        protected ListBox Lista(IList items, int selected, Func<object, string> napis)
        {
            var lb = new ListBox { IntegralHeight = false, BorderStyle = BorderStyle.FixedSingle };
            foreach (var i in items) lb.Items.Add(napis(i));
            Properties.AppearanceDropDown.Zastosuj(lb);
            lb.Height = Math.Min(Math.Max(items.Count, 1), 10) * lb.ItemHeight + 4;
            if (selected >= 0 && selected < items.Count) lb.SelectedIndex = selected;
            Action wybierz = () => { if (lb.SelectedIndex >= 0) Wybierz(items[lb.SelectedIndex]); };
            lb.MouseClick += (s, e) => wybierz();
            lb.Tag = wybierz;
            return lb;
        }
    }

    public class PopupBaseAutoSearchEdit : PopupBaseEdit
    {
        /// <summary>The text typed so far, for searching the items.</summary>
        public string AutoSearchText
        {
            get { return MaskBox.SelectionLength > 0 ? MaskBox.Text.Substring(0, MaskBox.SelectionStart) : MaskBox.Text; }
            set { MaskBox.Text = value ?? ""; MaskBox.SelectionStart = MaskBox.Text.Length; }
        }
    }

    public class ComboBoxEdit : PopupBaseAutoSearchEdit
    {
        public override string EditorTypeName { get { return "ComboBoxEdit"; } }
        public new RepositoryItemComboBox Properties { get { return (RepositoryItemComboBox)base.Properties; } }
        public event EventHandler SelectedIndexChanged;

        [Bindable(true)]
        public int SelectedIndex
        {
            get { return EditValue == null ? -1 : Properties.Items.IndexOf(EditValue); }
            set { EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value] : null; }
        }
        public object SelectedItem { get { return SelectedIndex < 0 ? null : EditValue; } set { EditValue = value; } }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override Control CreatePopupControl()
        {
            return Lista(Properties.Items, SelectedIndex, Convert.ToString);
        }
    }

    public class LookUpEdit : PopupBaseAutoSearchEdit
    {
        public override string EditorTypeName { get { return "LookUpEdit"; } }
        public new RepositoryItemLookUpEdit Properties { get { return (RepositoryItemLookUpEdit)base.Properties; } }

        IList Wiersze()
        {
            var ds = Properties.DataSource;
            if (ds == null) return new object[0];
            var list = ListBindingHelper.GetList(ds) as IList;
            return list ?? new object[0];
        }

        static object Pole(object row, string member)
        {
            if (string.IsNullOrEmpty(member)) return row;
            var pd = TypeDescriptor.GetProperties(row).Find(member, true);
            return pd == null ? null : pd.GetValue(row);
        }

        /// <summary>The rows in the order of the sorted column, if any.</summary>
        System.Collections.Generic.List<object> Posortowane()
        {
            var rows = new System.Collections.Generic.List<object>();
            foreach (var r in Wiersze()) rows.Add(r);
            int c = Properties.SortColumnIndex;
            if (c >= 0 && c < Properties.Columns.Count && Properties.Columns[c].SortOrder != Data.ColumnSortOrder.None)
            {
                string f = Properties.Columns[c].FieldName;
                int znak = Properties.Columns[c].SortOrder == Data.ColumnSortOrder.Descending ? -1 : 1;
                Func<object, object> klucz = r => { var v = Pole(r, f); return v is DBNull ? null : v; };
                rows.Sort((a, b) => znak * Comparer.Default.Compare(klucz(a), klucz(b)));
            }
            return rows;
        }

        public int ItemIndex
        {
            get
            {
                var rows = Wiersze();
                for (int i = 0; i < rows.Count; i++) if (Equals(Pole(rows[i], Properties.ValueMember), EditValue)) return i;
                return -1;
            }
            set
            {
                var rows = Wiersze();
                EditValue = value >= 0 && value < rows.Count ? Pole(rows[value], Properties.ValueMember) : null;
            }
        }

        public object GetSelectedDataRow() { int i = ItemIndex; return i < 0 ? null : Wiersze()[i]; }

        public override string TekstWartosci(object v)
        {
            if (v != null && !(v is DBNull))
                foreach (var r in Wiersze())
                    if (Equals(Pole(r, Properties.ValueMember), v)) return Convert.ToString(Pole(r, Properties.DisplayMember));
            return base.TekstWartosci(v);
        }

        /// <summary>Typed text chooses the row whose display text it is.</summary>
        protected override void PrzyjmijTekst(string tekst)
        {
            foreach (var r in Wiersze())
                if (string.Equals(Convert.ToString(Pole(r, Properties.DisplayMember)), tekst, StringComparison.CurrentCultureIgnoreCase))
                { EditValue = Pole(r, Properties.ValueMember); return; }
            if (tekst == "") EditValue = null;
        }

        /// <summary>
        /// The popup is a single-column list of the rows' display texts, in the order of the sorted
        /// column if one is set; DevExpress's LookUpEdit shows a grid with a header and a column
        /// for each entry of Columns.
        /// </summary>
        protected override Control CreatePopupControl()
        {
            var rows = Posortowane();
            var items = new ArrayList();
            int sel = -1;
            foreach (var r in rows) { if (Equals(Pole(r, Properties.ValueMember), EditValue)) sel = items.Count; items.Add(Pole(r, Properties.ValueMember)); }
            return Lista(items, sel, v => TekstWartosci(v));
        }
    }

    public class DateEdit : PopupBaseEdit
    {
        public override string EditorTypeName { get { return "DateEdit"; } }
        public new RepositoryItemDateEdit Properties { get { return (RepositoryItemDateEdit)base.Properties; } }

        public DateTime DateTime
        {
            get { return EditValue is DateTime ? (DateTime)EditValue : Properties.NullDate as DateTime? ?? DateTime.MinValue; }
            set { EditValue = value; }
        }

        public override string TekstWartosci(object v)
        {
            if (v is DateTime && Equals(v, Properties.NullDate)) return "";
            if (v is DateTime && Properties.DisplayFormat.FormatString == "" && Properties.Mask.EditMask != "") return ((DateTime)v).ToString(Properties.Mask.EditMask);
            return base.TekstWartosci(v);
        }

        protected override void PrzyjmijTekst(string tekst)
        {
            DateTime d;
            string f = Properties.EditFormat.FormatString;
            if (tekst == "") EditValue = null;
            else if (f.Length > 1 && DateTime.TryParseExact(tekst, f, CultureInfo.CurrentCulture, DateTimeStyles.None, out d)) EditValue = d;
            else if (DateTime.TryParse(tekst, out d)) EditValue = d;
        }

        /// <summary>
        /// A WinForms MonthCalendar takes the place of DevExpress's own calendar, so there are no
        /// Today or Clear buttons; a picked day keeps the old value's time of day, or midnight when
        /// the value was not a date.
        /// </summary>
        protected override Control CreatePopupControl()
        {
            var mc = new MonthCalendar { MaxSelectionCount = 1 };
            if (EditValue is DateTime) mc.SetDate((DateTime)EditValue);
            mc.DateSelected += (s, e) =>
            {
                DateTime old = EditValue is DateTime ? (DateTime)EditValue : DateTime.MinValue;
                Wybierz(e.Start.Date + old.TimeOfDay);
            };
            mc.Size = mc.PreferredSize;
            return mc;
        }
    }

    public class ColorEdit : PopupBaseEdit
    {
        public override string EditorTypeName { get { return "ColorEdit"; } }
        public new RepositoryItemColorEdit Properties { get { return (RepositoryItemColorEdit)base.Properties; } }
        public event EventHandler ColorChanged;

        [Bindable(true)]
        public Color Color
        {
            get { return EditValue is Color ? (Color)EditValue : Color.Empty; }
            set { EditValue = value; }
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            ColorChanged?.Invoke(this, EventArgs.Empty);
        }

        public override string TekstWartosci(object v)
        {
            if (!(v is Color)) return "";
            var c = (Color)v;
            return c.IsNamedColor ? c.Name : c.R + "; " + c.G + "; " + c.B;
        }

        protected override void PokazWartosc()
        {
            base.PokazWartosc();
            if (EditValue is Color && ((Color)EditValue).A == 255) MaskBox.BackColor = (Color)EditValue;
        }

        /// <summary>The colour is chosen in the standard colour dialog.</summary>
        protected override void DoShowPopup()
        {
            using (var d = new ColorDialog { Color = Color, FullOpen = true })
                if (d.ShowDialog(FindForm()) == DialogResult.OK) EditValue = d.Color;
        }
    }

    public class MemoExEdit : PopupBaseEdit
    {
        public MemoExEdit() { }
        public override string EditorTypeName { get { return "MemoExEdit"; } }
        public new RepositoryItemMemoExEdit Properties { get { return (RepositoryItemMemoExEdit)base.Properties; } }

        /// <summary>
        /// The popup holds a multiline text box and an OK button that takes the text; DevExpress's
        /// MemoExEdit popup also has a Cancel button, absent here, where closing the drop-down any
        /// other way drops the edit.
        /// </summary>
        protected override Control CreatePopupControl()
        {
            var panel = new Panel { Height = 120 };
            var tb = new TextBox { Multiline = true, AcceptsReturn = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill, Text = Convert.ToString(EditValue), ReadOnly = Properties.ReadOnly };
            var ok = new Button { Text = "OK", Dock = DockStyle.Bottom };
            ok.Click += (s, e) => Wybierz(tb.Text);
            panel.Controls.Add(tb);
            panel.Controls.Add(ok);
            panel.GotFocus += (s, e) => tb.Focus();
            return panel;
        }
    }

    /// <summary>A number editor; the buttons, the arrow keys and the wheel step it.</summary>
    public class SpinEdit : ButtonEdit
    {
        public SpinEdit() { EditValue = 0m; }
        public override string EditorTypeName { get { return "SpinEdit"; } }
        public new RepositoryItemSpinEdit Properties { get { return (RepositoryItemSpinEdit)base.Properties; } }
        public event EventHandler ValueChanged;

        [Bindable(true)]
        public decimal Value
        {
            get { try { return Convert.ToDecimal(EditValue ?? 0m); } catch (FormatException) { return 0m; } }
            set { EditValue = Ogranicz(value); }
        }

        decimal Ogranicz(decimal v)
        {
            var p = Properties;
            if (!p.IsFloatValue) v = Math.Round(v);
            if (p.MaxValue != 0 || p.MinValue != 0) v = Math.Min(p.MaxValue, Math.Max(p.MinValue, v));
            return v;
        }

        public override object EditValue
        {
            get { return base.EditValue; }
            set { base.EditValue = value is string || value == null || value is DBNull ? value : (object)Convert.ToDecimal(value); }
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        public override string TekstWartosci(object v)
        {
            if (v is decimal && Properties.DisplayFormat.FormatString == "" && !Properties.Mask.UseMaskAsDisplayFormat)
                return ((decimal)v).ToString(Properties.IsFloatValue ? "G" : "0");
            return base.TekstWartosci(v);
        }

        protected override void PrzyjmijTekst(string tekst)
        {
            decimal d;
            if (decimal.TryParse(tekst, NumberStyles.Number, CultureInfo.CurrentCulture, out d)) EditValue = d;
            else if (tekst == "") EditValue = null;
        }

        protected override void OnLeave(EventArgs e)
        {
            if (EditValue is decimal) Value = Value;
            base.OnLeave(e);
        }

        protected override string Napis(EditorButton b) { return b.Kind == ButtonPredefines.Ellipsis || b.Kind == ButtonPredefines.Glyph ? "\u2195" : base.Napis(b); }

        public void Krok(int kierunek) { if (!Properties.ReadOnly) Value = Ogranicz(Value + kierunek * Properties.Increment); }

        /// <summary>Up buttons (or the top half of any other button) step up, the rest step down.</summary>
        protected override void OnClickButton(EditorButtonObjectInfoArgs buttonInfo)
        {
            base.OnClickButton(buttonInfo);
            var k = buttonInfo.Button.Kind;
            bool gora = k == ButtonPredefines.SpinUp || k == ButtonPredefines.Up || k == ButtonPredefines.Plus;
            if (!gora && k != ButtonPredefines.SpinDown && k != ButtonPredefines.Down && k != ButtonPredefines.Minus)
                gora = PointToClient(MousePosition).Y < Height / 2;
            Krok(gora ? 1 : -1);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled) return;
            if (e.KeyCode == Keys.Up) { Krok(1); e.Handled = true; }
            else if (e.KeyCode == Keys.Down) { Krok(-1); e.Handled = true; }
        }

        protected override void OnMouseWheel(MouseEventArgs e) { base.OnMouseWheel(e); Krok(Math.Sign(e.Delta)); }
    }
}
