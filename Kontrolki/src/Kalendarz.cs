/*
 * Adds printing to a scheduler control. Drukuj builds a fresh print link around the control,
 * replaces the page header with the given lines and the footer with a timestamp and a localized
 * pages caption, then opens a preview. The single-string overload wraps its text into the array
 * form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;

using DevExpress.XtraEditors;
using DevExpress.XtraScheduler;
using DevExpress.XtraPrinting;
using System.Drawing;
using DevExpress.LookAndFeel;
using DevExpress.XtraPrinting.Localization;

namespace Kontrolki
{
    [ToolboxBitmap(typeof(SchedulerControl))]
    public class Kalendarz : SchedulerControl
    {
        public Kalendarz()
        {
            
        }

        public void Drukuj(bool CzyLandscape, String TrescNaglowka)
        {
            // The empty first element leaves the first header slot blank, so the text lands in the
            // second slot.
            Drukuj(CzyLandscape, new String[] { "", TrescNaglowka });
        }

        public void Drukuj(bool CzyLandscape, string[] TrescNaglowka)
        {
            PrintableComponentLink Link = new PrintableComponentLink();
            Link.PrintingSystem = new PrintingSystem();

            PageHeaderFooter PageHeaderFooter = Link.PageHeaderFooter as PageHeaderFooter;
            // Clearing both areas first means only the content added below appears on the page.
            PageHeaderFooter.Header.Content.Clear();
            PageHeaderFooter.Footer.Content.Clear();

            // With a null or empty array the header stays empty.
            if (TrescNaglowka != null && TrescNaglowka.Length > 0)
            {
                PageHeaderFooter.Header.Content.AddRange(TrescNaglowka);
                PageHeaderFooter.Header.LineAlignment = BrickAlignment.Center;
            }

            string sFooterCenter = PreviewLocalizer.Active.GetLocalizedString(PreviewStringId.ParametersPanel_CurrentValue_Pages);
            DateTime DatetimeNow = DateTime.Now;
            // Format "U" gives the full date and time in universal time, taken when the preview is
            // built.
            string sFooterRight = DatetimeNow.ToString("U");
            string sFooterLeft = "";

            // Slots are filled in array order, so the timestamp takes the first footer slot and
            // the pages caption the third, whatever the variable names say.
            PageHeaderFooter.Footer.Content.AddRange(new string[] { sFooterRight, sFooterLeft, sFooterCenter });
            Link.CustomPaperSize = new Size(0, 0);
            Link.Landscape = CzyLandscape;
            Link.VerticalContentSplitting = VerticalContentSplitting.Smart;
            Link.Component = this;
            // The preview window uses the application's default look and feel.
            Link.ShowPreview(UserLookAndFeel.Default);
        }

    }
}
