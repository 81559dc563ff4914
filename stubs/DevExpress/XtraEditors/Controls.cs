// Stand-in for DevExpress.XtraEditors.Controls, .Mask and .Drawing (DevExpress WinForms): editor
// buttons, item collections, event arguments and enumerations of the editors.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
    public enum ButtonPredefines { Glyph, Close, Right, Left, Up, Down, Ellipsis, Combo, SpinUp, SpinDown, SpinRight, SpinLeft, OK, Plus, Minus, Redo, Undo, Delete, DropDown, Search, Clear, Separator, OpenText }
    public enum CheckStyles { Standard, Radio, UserDefined }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

    public class EditorButton
    {
        internal Action Changed;
        ButtonPredefines m_kind; bool m_visible = true, m_enabled = true; string m_caption = ""; Image m_image; int m_width = -1;
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines kind) { m_kind = kind; }
        public EditorButton(ButtonPredefines kind, string caption) : this(kind) { m_caption = caption; }
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, ImageLocation imageLocation, Image image)
            : this(kind, caption)
        { m_width = width; m_enabled = enabled; m_visible = visible; IsLeft = isLeft; ImageLocation = imageLocation; m_image = image; }
        public ButtonPredefines Kind { get { return m_kind; } set { m_kind = value; Changed?.Invoke(); } }
        public bool Visible { get { return m_visible; } set { m_visible = value; Changed?.Invoke(); } }
        public bool Enabled { get { return m_enabled; } set { m_enabled = value; Changed?.Invoke(); } }
        public string Caption { get { return m_caption; } set { m_caption = value; Changed?.Invoke(); } }
        public Image Image { get { return m_image; } set { m_image = value; Changed?.Invoke(); } }
        /// <summary>-1: the default width.</summary>
        public int Width { get { return m_width; } set { m_width = value; Changed?.Invoke(); } }
        public bool IsLeft { get; set; }
        public ImageLocation ImageLocation { get; set; }
        public object Tag { get; set; }
        public EditorButtonCollection Collection { get; internal set; }
        public int Index { get { return Collection == null ? -1 : Collection.IndexOf(this); } }
    }

    public class EditorButtonCollection : CollectionBase
    {
        internal Action Changed;
        public EditorButton this[int index] { get { return (EditorButton)List[index]; } }
        public int Add(EditorButton b) { return List.Add(b); }
        public void AddRange(EditorButton[] buttons) { foreach (var b in buttons) List.Add(b); }
        public bool Contains(EditorButton b) { return List.Contains(b); }
        public int IndexOf(EditorButton b) { return List.IndexOf(b); }
        public void Remove(EditorButton b) { List.Remove(b); }
        public void Insert(int index, EditorButton b) { List.Insert(index, b); }
        protected override void OnInsertComplete(int index, object value) { var b = (EditorButton)value; b.Collection = this; b.Changed = Changed; Changed?.Invoke(); }
        protected override void OnRemoveComplete(int index, object value) { ((EditorButton)value).Collection = null; Changed?.Invoke(); }
        protected override void OnClear() { foreach (EditorButton b in List) b.Collection = null; }
        protected override void OnClearComplete() { Changed?.Invoke(); }
    }

    public class ComboBoxItemCollection : CollectionBase
    {
        internal Action Changed;
        public int Add(object item) { return List.Add(item); }
        public void AddRange(object[] items) { foreach (var i in items) List.Add(i); }
        public object this[int index] { get { return List[index]; } set { List[index] = value; } }
        public int IndexOf(object item) { return List.IndexOf(item); }
        public bool Contains(object item) { return List.Contains(item); }
        public void Remove(object item) { List.Remove(item); }
        public void Insert(int index, object item) { List.Insert(index, item); }
        protected override void OnClearComplete() { Changed?.Invoke(); }
        protected override void OnInsertComplete(int index, object value) { Changed?.Invoke(); }
        protected override void OnRemoveComplete(int index, object value) { Changed?.Invoke(); }
        protected override void OnSetComplete(int index, object oldValue, object newValue) { Changed?.Invoke(); }
    }

    public class LookUpColumnInfo
    {
        public LookUpColumnInfo() { }
        public LookUpColumnInfo(string fieldName) { FieldName = fieldName; }
        public LookUpColumnInfo(string fieldName, string caption) { FieldName = fieldName; Caption = caption; }
        public LookUpColumnInfo(string fieldName, string caption, int width) : this(fieldName, caption) { Width = width; }
        public LookUpColumnInfo(string fieldName, int width, string caption) : this(fieldName, caption, width) { }
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; } = 20;
        public bool Visible { get; set; } = true;
        public Utils.DefaultBoolean AllowSort { get; set; } = Utils.DefaultBoolean.Default;
        public Data.ColumnSortOrder SortOrder { get; set; }
    }

    public class LookUpColumnInfoCollection : Collection<LookUpColumnInfo>
    {
        public void AddRange(LookUpColumnInfo[] cols) { foreach (var c in cols) Add(c); }
        public LookUpColumnInfo this[string fieldName]
        {
            get { foreach (var c in this) if (c.FieldName == fieldName) return c; return null; }
        }
    }

    public class RadioGroupItem
    {
        public RadioGroupItem() { }
        public RadioGroupItem(object value, string description) { Value = value; Description = description; }
        public object Value { get; set; }
        public string Description { get; set; }
    }

    public class RadioGroupItemCollection : Collection<RadioGroupItem>
    {
        internal Action Changed;
        public void AddRange(RadioGroupItem[] items) { foreach (var i in items) Add(i); }
        public int GetItemIndexByValue(object value)
        {
            for (int i = 0; i < Count; i++) if (Equals(this[i].Value, value)) return i;
            return -1;
        }
        protected override void InsertItem(int index, RadioGroupItem item) { base.InsertItem(index, item); Changed?.Invoke(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Changed?.Invoke(); }
        protected override void ClearItems() { base.ClearItems(); Changed?.Invoke(); }
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; private set; }
    }
    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class ChangingEventArgs : CancelEventArgs
    {
        public ChangingEventArgs(object oldValue, object newValue) { OldValue = oldValue; NewValue = newValue; }
        public object OldValue { get; private set; }
        public object NewValue { get; set; }
    }
    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

    public class BaseContainerValidateEditorEventArgs : EventArgs
    {
        public BaseContainerValidateEditorEventArgs(object value) { Value = value; }
        public object Value { get; set; }
        public bool Valid { get; set; } = true;
        public string ErrorText { get; set; }
    }
    public delegate void BaseContainerValidateEditorEventHandler(object sender, BaseContainerValidateEditorEventArgs e);
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Regular, Simple, Custom }

    public class MaskProperties
    {
        internal Action Changed;
        string m_mask = ""; MaskType m_type; bool m_display;
        public string EditMask { get { return m_mask; } set { m_mask = value ?? ""; Changed?.Invoke(); } }
        public MaskType MaskType { get { return m_type; } set { m_type = value; Changed?.Invoke(); } }
        public bool UseMaskAsDisplayFormat { get { return m_display; } set { m_display = value; Changed?.Invoke(); } }
    }
}

namespace DevExpress.XtraEditors.Drawing
{
    public class EditorButtonObjectInfoArgs
    {
        public EditorButtonObjectInfoArgs(Controls.EditorButton button) { Button = button; }
        public Controls.EditorButton Button { get; private set; }
    }

    public class BaseControlPainter : IDisposable
    {
        public virtual void Dispose() { }
    }
}
