/*
 * A grid control with helpers to move the focused row, read the single selected row as a handle or
 * a DataRow, report the row count, and open a print preview whose header and footer text comes
 * from ParametryKontrolek. The row helpers and Count cast MainView to GridView on each call, so
 * they follow whichever view is current and throw InvalidCastException for any other view type.
 * OnLoaded applies the column header height once the control has loaded.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Drawing;
using DevExpress.LookAndFeel;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;

namespace Kontrolki
{
    using DevExpress.Data;
    using DevExpress.Utils;

    /// <summary>
    /// Kontrolka DgDataGrid
    /// </summary>
    [ToolboxBitmap(typeof(System.Windows.Forms.DataGrid))]
    public class DgDataGrid : GridControl
    {
        /// <summary>
        /// This column header panel height, in pixels, is read only in OnLoaded, so a change made
        /// after loading is not applied by this class.
        /// </summary>
        public int WysokoscNaglowkaKolumny = 25;

        private GridView gridView1;

        /// <summary>
        /// Ustawia kursor na ostatnim wierszu
        /// </summary>
        public void UstawNaKoniecListy()
        {
            this.gridView1 = (GridView)this.MainView;
            // With no rows, this sets the focused handle to -1.
            this.gridView1.FocusedRowHandle = this.gridView1.RowCount - 1;
        }

        /// <summary>
        /// Ustawia kursor na pierwszym wierszu
        /// </summary>
        public void UstawNaPoczatekListy()
        {
            this.gridView1 = (GridView)this.MainView;
            this.gridView1.FocusedRowHandle = 0;
        }

        /// <summary>
        /// Ustawia kursor na wskazanym wierszu
        /// </summary>
        public void UstawNaWiersz(int p_iIndex)
        {
            this.gridView1 = (GridView)this.MainView;
            this.gridView1.FocusedRowHandle = p_iIndex;
        }

        /// <summary>
        /// Returns the handle of the only selected row; if that handle is negative, it returns 0
        /// when the view has rows and -1 otherwise; it returns -1 when no row or several rows are
        /// selected, e.g. three selected rows give -1.
        /// </summary>
        public int PodajWybranyNaLiscieNumerRekordu()
        {
            int[] aFocused = ((GridView)MainView).GetSelectedRows(); // Pobranie indeksu

            if (aFocused.Length == 1) // Gdy nie daj Error, gdy jest zaznaczonych wiecej rekordow
            {
                if (aFocused[0] >= 0)
                {
                    return aFocused[0];
                }
                else if (((GridView)MainView).RowCount > 0)
                {
                    return 0; // Ustaw na pierwszym rekordzie
                }
                else
                {
                    return -1; // Albo -1 jesli nie bylo zadnych rekordow
                }
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Pobierz wybrany wiersz z grida
        /// </summary>
        public DataRow PodajWybranyNaLiscieDataRow()
        {
            int[] aFocused = ((GridView)MainView).GetSelectedRows(); // Pobranie indeksu

            // Same single-selection rule, but with no fallback: a negative handle, no selection or
            // several selected rows all give null.
            if (aFocused.Length == 1) // Gdy nie daj Error, gdy jest zaznaczonych wiecej rekordow
            {
                if (aFocused[0] >= 0)
                {
                    // The cast expects the grid to be bound to a DataTable or DataView, whose rows
                    // come back as DataRowView; any other data source makes it throw.
                    return ((DataRowView)((GridView)MainView).GetRow(aFocused[0])).Row;
                }

                return null;
            }
            else
            {
                return null;
            }
        }

        protected override void OnLoaded()
        {
            base.OnLoaded();
            if (MainView is GridView)
            {
                (MainView as GridView).ColumnPanelRowHeight = WysokoscNaglowkaKolumny;
            }
        }

        /// <summary>
        /// Counts rows through the view's RowCount, so the result reflects the view rather than the
        /// bound data source.
        /// </summary>
        public int Count
        {
            // Ilosc rekordow
            get { return ((GridView)MainView).RowCount; }
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridView1 = new GridView();
            ((ISupportInitialize)this.gridView1).BeginInit();
            ((ISupportInitialize)this).BeginInit();
            this.SuspendLayout();

            this.gridView1.GridControl = this;
            this.gridView1.Name = "gridView1";
            this.MainView = this.gridView1;
            this.ViewCollection.AddRange(new BaseView[] { this.gridView1 });

            ((ISupportInitialize)this.gridView1).EndInit();
            ((ISupportInitialize)this).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Print preview standardowego gridu wysylany na drukarke
        /// </summary>
        public void Drukuj(Boolean CzyLandscape, String TrescNaglowka)
        {
            //Print preview standardowego gridu wysylany na drukarke
            this.Drukuj(
                CzyLandscape,
                new[]
                {
                    ParametryKontrolek.FirmaNazwa1() + Environment.NewLine
                    + ParametryKontrolek.FirmaNazwa2(),
                    TrescNaglowka,
                    ParametryKontrolek.MiejsceWystawieniaFaktur() + "\r\n"
                    + DateTime.Now.ToString("yyyy.MM.dd HH:mm")
                });
        }

        /// <summary>
        /// Print preview standardowego gridu wysylany na drukarke
        /// </summary>
        public void Drukuj(Boolean CzyLandscape, String[] TrescNaglowka)
        {
            // Builds a new printing link and printing system on each call and shows a preview,
            // from which the user prints.
            PrintableComponentLink link = new PrintableComponentLink();
            link.PrintingSystem = new DevExpress.XtraPrinting.PrintingSystem();
            PageHeaderFooter phf = link.PageHeaderFooter as PageHeaderFooter;

            phf.Header.Content.Clear();
            phf.Footer.Content.Clear();

            // With the three-string array from the other overload, the entries fill the header's
            // left, centre and right areas; a null or empty array leaves the header blank.
            if (TrescNaglowka != null && TrescNaglowka.Length > 0)
            {
                phf.Header.Content.AddRange(TrescNaglowka);
                phf.Header.LineAlignment = BrickAlignment.Center;
            }

            String Nip = ParametryKontrolek.FirmaNIP();
            String Wydruk =
                "ZALTAREN ver." + ParametryKontrolek.WersjaProgramu();
            String Strona =
                DevExpress.XtraPrinting.Localization.PreviewLocalizer.Active.GetLocalizedString(
                    DevExpress.XtraPrinting.Localization.PreviewStringId.PageInfo_PageNumberOfTotal);
            // The footer shows the FirmaNIP value, a fixed program label with WersjaProgramu
            // appended, and the localized page-number-of-total text that the printing system fills
            // in for each page.
            phf.Footer.Content.AddRange(new[] { Nip, Wydruk, Strona });

            link.CustomPaperSize = new System.Drawing.Size(0, 0);
            link.Landscape = CzyLandscape;
            link.VerticalContentSplitting = VerticalContentSplitting.Smart;
            link.Component = this;

            link.ShowPreview(UserLookAndFeel.Default);
        }
    }
}
