/*
 * Grid lookup editor with an optional Close button that empties the selection and then raises
 * WyborUsuniety. The static constructor registers the custom repository item, which Properties
 * exposes through a cast. The instance constructor builds the view setup and the button. OnLoaded
 * adds the button to the editor's buttons, and PozwalUsunacWybor controls its visibility;
 * OnClickButton clears the value only while that flag is set.
 */
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Windows.Forms;

namespace Kontrolki
{
    public class GridLookUpEditLista : GridLookUpEdit
    {
        private bool _pozwalUsunacWybor;
        private RepositoryItemGridLookUpEdit fProperties;
        private GridView fPropertiesView;
        private EditorButton _deleteButton;

        static GridLookUpEditLista()
        {
            RepositoryItemGridLookUpEditLista.RegisterCustomRepository();
        }

        public override string EditorTypeName { get { return "GridLookUpEditLista"; } }

        public GridLookUpEditLista()
        {
            if (DesignMode) { return; }

            InitializeComponent();

            _deleteButton = new EditorButton(ButtonPredefines.Close);
        }

        public event EventHandler WyborUsuniety;

        [DefaultValue(false), ToolboxItem(true),]
        public bool PozwalUsunacWybor
        {
            get { return _pozwalUsunacWybor; }
            set
            {
                // Null input is allowed whichever value is set, even false, so a cleared value is
                // accepted.
                Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
                _pozwalUsunacWybor = value;
                this._deleteButton.Visible = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemGridLookUpEditLista Properties { get { return base.Properties as RepositoryItemGridLookUpEditLista; } }

        protected override void OnClickButton(EditorButtonObjectInfoArgs buttonInfo)
        {
            base.OnClickButton(buttonInfo);

            if (buttonInfo.Button.Kind == ButtonPredefines.Close && PozwalUsunacWybor)
            {
                // Only the Standard text style is switched to HideTextEditor during clearing and
                // restored afterwards; other styles are left as they are.
                bool czyZmieniacStylCzyszczenia = (Properties.TextEditStyle == TextEditStyles.Standard);
                if (czyZmieniacStylCzyszczenia) { Properties.TextEditStyle = TextEditStyles.HideTextEditor; }
                Text = string.Empty;
                EditValue = null;

                var editorText = InnerControl as TextBoxMaskBox;
                if (editorText != null)
                {
                    editorText.Clear();
                }

                MaskBox?.Clear();

                if (czyZmieniacStylCzyszczenia) { Properties.TextEditStyle = TextEditStyles.Standard; }


                // Focus returns to the editor before WyborUsuniety fires, so handlers see a value
                // that is already null.
                Select();

                WyborUsuniety?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void OnLoaded()
        {
            base.OnLoaded();
            if (DesignMode) { return; }

            PrzygotujPrzyciski();
        }

        /// <summary>
        /// Stores an int as the selection, e.g. UstawWartosc(7) sets EditValue to a boxed int 7.
        /// </summary>
        public void UstawWartosc(int Wartosc)
        {
            EditValue = Wartosc;
        }

        private void PrzygotujPrzyciski()
        {
            // The Contains check keeps repeated loads from adding the button twice.
            if (!Properties.Buttons.Contains(_deleteButton)) { Properties.Buttons.Add(_deleteButton); }
            _deleteButton.Visible = PozwalUsunacWybor;
        }

        private void InitializeComponent()
        {
            this.fProperties = new RepositoryItemGridLookUpEdit();
            this.fPropertiesView = new GridView();
            ((ISupportInitialize)(this.fProperties)).BeginInit();
            ((ISupportInitialize)(this.fPropertiesView)).BeginInit();
            this.SuspendLayout();
            // 
            // fProperties
            // 
            this.fProperties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.fProperties.Name = "fProperties";
            this.fProperties.View = this.fPropertiesView;
            // 
            // fPropertiesView
            // 
            this.fPropertiesView.FocusRectStyle = DrawFocusRectStyle.RowFocus;
            this.fPropertiesView.Name = "fPropertiesView";
            this.fPropertiesView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.fPropertiesView.OptionsView.ShowGroupPanel = false;
            ((ISupportInitialize)(this.fProperties)).EndInit();
            ((ISupportInitialize)(this.fPropertiesView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
