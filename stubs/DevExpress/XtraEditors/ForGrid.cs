// Stand-in for DevExpress.XtraEditors GridLookUpEdit and RepositoryItemGridLookUpEdit (DevExpress
// WinForms): a lookup editor whose drop-down is a grid view over the rows of DataSource.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemGridLookUpEdit : RepositoryItemLookUpEditBase
    {
        static RepositoryItemGridLookUpEdit() { Zarejestruj(); }
        internal static void Zarejestruj()
        {
            var e = EditorRegistrationInfo.Default.Editors;
            if (!e.Contains("GridLookUpEdit")) e.Add(new EditorClassInfo("GridLookUpEdit", typeof(GridLookUpEdit), typeof(RepositoryItemGridLookUpEdit)));
        }
        GridView m_view;
        /// <summary>The view that the drop-down shows (a plain GridView until one is given).</summary>
        public GridView View { get { return m_view ?? (m_view = new GridView()); } set { m_view = value; OnChanged(); } }
    }
}

namespace DevExpress.XtraEditors
{
    /// <summary>The value is a row's ValueMember, shown as its DisplayMember; typing opens the
    /// drop-down grid, where a click or Enter on a row chooses it.</summary>
    public class GridLookUpEdit : PopupBaseAutoSearchEdit
    {
        static GridLookUpEdit() { RepositoryItemGridLookUpEdit.Zarejestruj(); }
        GridControl m_siatka;

        public override string EditorTypeName { get { return "GridLookUpEdit"; } }
        public new RepositoryItemGridLookUpEdit Properties { get { return (RepositoryItemGridLookUpEdit)base.Properties; } }

        public override string TekstWartosci(object v)
        {
            if (v == null || v is DBNull) return base.TekstWartosci(v);
            var p = Properties;
            return ColumnView.TekstZListy(p.DataSource, p.ValueMember, p.DisplayMember, v) ?? Convert.ToString(v);
        }

        protected override void PrzyjmijTekst(string tekst)
        {
            if (tekst != "" && MaskBox.Focused && !IsPopupOpen) ShowPopup();
            else if (IsPopupOpen) OnEditValueChanging(new Controls.ChangingEventArgs(EditValue, tekst)); // as in DevExpress, typing raises it (the list's filter follows), the value stays
        }

        protected override Control CreatePopupControl()
        {
            var v = Properties.View;
            if (m_siatka == null || m_siatka.IsDisposed)
            {
                m_siatka = new GridControl();
                m_siatka.MouseUp += (s, e) => { var hi = v.CalcHitInfo(e.Location); if (e.Button == MouseButtons.Left && hi.InRow && hi.RowHandle >= 0) WybierzWiersz(); };
            }
            m_siatka.Font = Font;
            m_siatka.MainView = v;
            m_siatka.DataSource = Properties.DataSource;
            m_siatka.Size = Properties.PopupFormSize.IsEmpty ? new Size(Math.Max(Width, 300), 200) : Properties.PopupFormSize;
            for (int h = 0; h < v.RowCount; h++)
                if (Equals(v.GetRowCellValue(h, Properties.ValueMember), EditValue)) { v.FocusedRowHandle = h; break; }
            return m_siatka;
        }

        protected override bool KlawiszListy(Keys k)
        {
            var v = Properties.View;
            if (k == Keys.Up || k == Keys.Down) v.FocusedRowHandle = Math.Max(0, v.FocusedRowHandle + (k == Keys.Up ? -1 : 1));
            else if (k == Keys.Enter && v.FocusedRowHandle >= 0) WybierzWiersz();
            else return base.KlawiszListy(k);
            return true;
        }

        void WybierzWiersz()
        {
            var v = (GridView)m_siatka.MainView;
            Wybierz(v.GetRowCellValue(v.FocusedRowHandle, Properties.ValueMember));
        }
    }
}
