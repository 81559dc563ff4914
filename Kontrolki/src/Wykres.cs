using System;
using System.Collections.Generic;
using DevExpress.XtraCharts;
using DevExpress.XtraPrinting;
using System.Drawing;
using DevExpress.XtraCharts.Printing;

namespace Kontrolki
{
    /// <summary>
	/// Klasa umożliwiająca rysowanie wykresów
	/// </summary>
    [System.Drawing.ToolboxBitmap(typeof(ChartControl))]
    public class Wykres : DevExpress.XtraCharts.ChartControl
    {

        #region Zmienne i Obiekty
        DevExpress.XtraPrinting.PrintingSystem SystemDrukowania = new DevExpress.XtraPrinting.PrintingSystem();
        DevExpress.XtraPrinting.PrintableComponentLink ElementDrukowania = new DevExpress.XtraPrinting.PrintableComponentLink();
        #endregion Zmienne i Obiekty


        /// <summary>
        /// Konstruktor
        /// </summary>
        public Wykres()
        {
        }


        /// <summary>
        /// Wyswietla wykres w oknie podgladu wydruku
        /// </summary>
        /// <param name="CzyLandscape">Czy Pejzaz(true) czy Portret(false)</param>
        /// <param name="TrescNaglowka">Tekst do wyswietlenia u gory strony</param>
        public void Drukuj(bool CzyLandscape, string TrescNaglowka)
        {
            // The header slots are left, centre and right. The empty first entry puts the single
            // text in the centre slot.
            Drukuj(CzyLandscape, new string[] { "", TrescNaglowka });
        }

        /// <summary>
        /// Wyswietla wykres w oknie podgladu wydruku
        /// </summary>
        /// <param name="CzyLandscape">Czy Pejzaz(true) czy Portret(false)</param>
        /// <param name="TrescNaglowka">Teksty do wyswietlenia u gory strony</param>
        public void Drukuj(bool CzyLandscape, string[] TrescNaglowka)
        {
            // A new link is built on every call, so header and footer settings never carry over
            // between previews.
            DevExpress.XtraPrinting.PrintableComponentLink elementDrukowania1 = new DevExpress.XtraPrinting.PrintableComponentLink();
            elementDrukowania1.PrintingSystem = new DevExpress.XtraPrinting.PrintingSystem();
            DevExpress.XtraPrinting.PageHeaderFooter phf = elementDrukowania1.PageHeaderFooter as DevExpress.XtraPrinting.PageHeaderFooter;
            // Both sections are cleared first so that AddRange fills the slots from the left.
            phf.Header.Content.Clear();
            phf.Footer.Content.Clear();

            //Kontroluej czy przeslano dane do naglowka
            if (TrescNaglowka != null && TrescNaglowka.Length > 0)
            {
                phf.Header.Content.AddRange(TrescNaglowka);
                phf.Header.LineAlignment = DevExpress.XtraPrinting.BrickAlignment.Center;
            }
            // The footer shows the full universal date and time ("U") on the left and the
            // localized page number on the right. The middle slot is left empty.
            phf.Footer.Content.AddRange(new string[] { DateTime.Now.ToString("U"), "", DevExpress.XtraPrinting.Localization.PreviewLocalizer.Active.GetLocalizedString(DevExpress.XtraPrinting.Localization.PreviewStringId.PageFooter_PageInfoWithoutTotalNumberOrDateTimePart) });
            //Ustawienia wydruku
            elementDrukowania1.CustomPaperSize = new System.Drawing.Size(0, 0);
            elementDrukowania1.Landscape = CzyLandscape;
            // The preview runs on the shared instance field, replacing the printing system
            // assigned a few lines above.
            elementDrukowania1.PrintingSystem = SystemDrukowania;
            //Ustawienia wydruku
            elementDrukowania1.VerticalContentSplitting = VerticalContentSplitting.Smart;
            // This changes the chart's own print options, so zoom mode stays in effect after the
            // preview closes.
            OptionsPrint.SizeMode = PrintSizeMode.Zoom;
            //Ustawiamy co ma byc drukowane
            elementDrukowania1.Component = this;
            //Uruchamiamy proces drukowania
            elementDrukowania1.ShowPreview();
        }
    }
}
