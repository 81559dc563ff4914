// Stand-in for DevExpress.XtraEditors.Repository and .Registrator (DevExpress WinForms): the
// settings objects (Properties) of the editors and the registry that makes them by editor name.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Registrator;

namespace DevExpress.XtraEditors.Registrator
{
    public class EditorClassInfo
    {
        public EditorClassInfo(string name, Type editorType, Type propertiesType)
        { Name = name; EditorType = editorType; PropertiesType = propertiesType; }
        public string Name { get; private set; }
        public Type EditorType { get; private set; }
        public Type PropertiesType { get; private set; }
    }

    public class EditorClassInfoCollection : List<EditorClassInfo>
    {
        public EditorClassInfo this[string name] { get { return Find(i => i.Name == name); } }
        public bool Contains(string name) { return this[name] != null; }
    }

    /// <summary>Editor name -> editor type and settings type; BaseEdit.Properties is made from it.</summary>
    public class EditorRegistrationInfo
    {
        public static EditorRegistrationInfo Default { get; } = new EditorRegistrationInfo();
        public EditorClassInfoCollection Editors { get; } = new EditorClassInfoCollection();

        EditorRegistrationInfo()
        {
            Dodaj("BaseEdit", typeof(BaseEdit), typeof(Repository.RepositoryItem));
            Dodaj("TextEdit", typeof(TextEdit), typeof(Repository.RepositoryItemTextEdit));
            Dodaj("ButtonEdit", typeof(ButtonEdit), typeof(Repository.RepositoryItemButtonEdit));
            Dodaj("PopupBaseEdit", typeof(PopupBaseEdit), typeof(Repository.RepositoryItemPopupBase));
            Dodaj("ComboBoxEdit", typeof(ComboBoxEdit), typeof(Repository.RepositoryItemComboBox));
            Dodaj("LookUpEdit", typeof(LookUpEdit), typeof(Repository.RepositoryItemLookUpEdit));
            Dodaj("SpinEdit", typeof(SpinEdit), typeof(Repository.RepositoryItemSpinEdit));
            Dodaj("DateEdit", typeof(DateEdit), typeof(Repository.RepositoryItemDateEdit));
            Dodaj("CheckEdit", typeof(CheckEdit), typeof(Repository.RepositoryItemCheckEdit));
            Dodaj("ColorEdit", typeof(ColorEdit), typeof(Repository.RepositoryItemColorEdit));
            Dodaj("MemoExEdit", typeof(MemoExEdit), typeof(Repository.RepositoryItemMemoExEdit));
            Dodaj("RadioGroup", typeof(RadioGroup), typeof(Repository.RepositoryItemRadioGroup));
            Dodaj("PictureEdit", typeof(PictureEdit), typeof(Repository.RepositoryItemPictureEdit));
        }

        void Dodaj(string name, Type edit, Type props) { Editors.Add(new EditorClassInfo(name, edit, props)); }

        public Repository.RepositoryItem CreateRepositoryItem(string name)
        {
            var info = Editors[name];
            if (info == null) throw new ArgumentException("Editor not registered: " + name);
            return (Repository.RepositoryItem)Activator.CreateInstance(info.PropertiesType);
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public partial class RepositoryItem : Component, ISupportInitialize
    {
        bool m_readOnly, m_autoHeight = true;
        public RepositoryItem()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => OnChanged();
        }
        public BaseEdit OwnerEdit { get; internal set; }
        public virtual string EditorTypeName
        {
            get { var i = EditorRegistrationInfo.Default.Editors.Find(x => x.PropertiesType == GetType()); return i == null ? "" : i.Name; }
        }
        public AppearanceObject Appearance { get; private set; }

        /// <summary>A new editor of this item's kind that uses this item as its Properties.</summary>
        public virtual BaseEdit CreateEditor()
        {
            var info = EditorRegistrationInfo.Default.Editors[EditorTypeName];
            var edit = (BaseEdit)Activator.CreateInstance(info.EditorType);
            edit.UstawProperties(this);
            return edit;
        }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo EditFormat { get; } = new FormatInfo();
        /// <summary>Takes over the other item's formats (and, in the text items, its mask).</summary>
        public virtual void Assign(RepositoryItem item)
        {
            DisplayFormat.FormatType = item.DisplayFormat.FormatType; DisplayFormat.FormatString = item.DisplayFormat.FormatString;
            EditFormat.FormatType = item.EditFormat.FormatType; EditFormat.FormatString = item.EditFormat.FormatString;
            OnChanged();
        }
        public string Name { get; set; }
        public bool ReadOnly { get { return m_readOnly; } set { m_readOnly = value; OnChanged(); } }
        public bool AutoHeight { get { return m_autoHeight; } set { m_autoHeight = value; OnChanged(); } }
        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;
        public event EventHandler Click;
        internal void RaiseEditValueChanged(object s, EventArgs e) { EditValueChanged?.Invoke(s, e); }
        internal void RaiseEditValueChanging(object s, ChangingEventArgs e) { EditValueChanging?.Invoke(s, e); }
        internal void RaiseClick(object s, EventArgs e) { Click?.Invoke(s, e); }

        int m_init;
        public virtual void BeginInit() { m_init++; }
        public virtual void EndInit() { if (m_init > 0) m_init--; OnChanged(); }
        /// <summary>Tells the owning editor to show the changed settings.</summary>
        protected internal void OnChanged() { if (m_init == 0 && OwnerEdit != null) OwnerEdit.OnPropertiesChanged(); }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        int m_max; char m_pwd; string m_null = "";
        public RepositoryItemTextEdit() { Mask.Changed = OnChanged; }
        public DefaultBoolean AllowNullInput { get; set; } = DefaultBoolean.Default;
        public MaskProperties Mask { get; } = new MaskProperties();
        public override void Assign(RepositoryItem item)
        {
            var t = item as RepositoryItemTextEdit;
            if (t != null) { Mask.MaskType = t.Mask.MaskType; Mask.EditMask = t.Mask.EditMask; }
            base.Assign(item);
        }
        public int MaxLength { get { return m_max; } set { m_max = value; OnChanged(); } }
        public char PasswordChar { get { return m_pwd; } set { m_pwd = value; OnChanged(); } }
        public string NullText { get { return m_null; } set { m_null = value ?? ""; OnChanged(); } }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        TextEditStyles m_style; bool m_domyslne = true;
        public RepositoryItemButtonEdit() { Buttons.Changed = OnChanged; Buttons.Add(new EditorButton()); }
        /// <summary>Designer code lists every button between BeginInit and EndInit, the default one too.</summary>
        public override void BeginInit() { if (m_domyslne) Buttons.Clear(); m_domyslne = false; base.BeginInit(); }
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public TextEditStyles TextEditStyle { get { return m_style; } set { m_style = value; OnChanged(); } }
        public event ButtonPressedEventHandler ButtonClick;
        public event ButtonPressedEventHandler ButtonPressed;
        internal void RaiseButtonClick(object s, ButtonPressedEventArgs e) { ButtonClick?.Invoke(s, e); }
        internal void RaiseButtonPressed(object s, ButtonPressedEventArgs e) { ButtonPressed?.Invoke(s, e); }
    }

    public class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        public RepositoryItemPopupBase() { Buttons[0].Kind = ButtonPredefines.Combo; }
        public AppearanceObject AppearanceDropDown { get; } = new AppearanceObject();
        public KeyShortcut CloseUpKey { get; set; } = new KeyShortcut(System.Windows.Forms.Keys.F4);
        public Size PopupFormMinSize { get; set; }
        public Size PopupFormSize { get; set; }
        public event CancelEventHandler QueryPopUp;
        internal void RaiseQueryPopUp(object s, CancelEventArgs e) { QueryPopUp?.Invoke(s, e); }
    }

    public class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        public RepositoryItemComboBox() { Items.Changed = OnChanged; }
        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
        public int DropDownItemHeight { get; set; }
    }

    public class RepositoryItemLookUpEditBase : RepositoryItemPopupBase
    {
        object m_ds; string m_display = "", m_value = "";
        public object DataSource { get { return m_ds; } set { m_ds = value; OnChanged(); } }
        public string DisplayMember { get { return m_display; } set { m_display = value ?? ""; OnChanged(); } }
        public string ValueMember { get { return m_value; } set { m_value = value ?? ""; OnChanged(); } }
        public PopupFilterMode PopupFilterMode { get; set; }
    }

    public class RepositoryItemLookUpEdit : RepositoryItemLookUpEditBase
    {
        public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();
        public int DropDownItemHeight { get; set; }
        public int SortColumnIndex { get; set; } = -1;
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemSpinEdit() { Buttons[0].Kind = ButtonPredefines.SpinUp; Buttons.Add(new EditorButton(ButtonPredefines.SpinDown)); }
        public bool IsFloatValue { get; set; } = true;
        public decimal MaxValue { get; set; }
        public decimal MinValue { get; set; }
        public decimal Increment { get; set; } = 1;
    }

    public class RepositoryItemDateEdit : RepositoryItemPopupBase
    {
        public RepositoryItemDateEdit()
        {
            DisplayFormat.FormatType = EditFormat.FormatType = FormatType.DateTime;
            DisplayFormat.FormatString = EditFormat.FormatString = "d";
        }
        public object NullDate { get; set; } = DateTime.MinValue;
        public RepositoryItemButtonEdit VistaTimeProperties { get; } = new RepositoryItemButtonEdit();
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        string m_caption = ""; CheckStyles m_style; Image m_on, m_off;
        public string Caption { get { return m_caption; } set { m_caption = value ?? ""; OnChanged(); } }
        public CheckStyles CheckStyle { get { return m_style; } set { m_style = value; OnChanged(); } }
        public Image PictureChecked { get { return m_on; } set { m_on = value; OnChanged(); } }
        public Image PictureUnchecked { get { return m_off; } set { m_off = value; OnChanged(); } }
    }

    /// <summary>
    /// These two items add no settings of their own in this stub, whereas the DevExpress items of
    /// the color and memo popup editors carry options specific to those editors; only the popup
    /// base's settings exist here.
    /// </summary>
    public class RepositoryItemColorEdit : RepositoryItemPopupBase { }
    public class RepositoryItemMemoExEdit : RepositoryItemPopupBase { }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        public RepositoryItemRadioGroup() { Items.Changed = OnChanged; }
        public RadioGroupItemCollection Items { get; } = new RadioGroupItemCollection();
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        public System.Windows.Forms.PictureBoxSizeMode SizeMode { get; set; } = System.Windows.Forms.PictureBoxSizeMode.Zoom;
    }
}
